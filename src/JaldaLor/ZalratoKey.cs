/*
 * Gates the program on the machine's network adapters: a key file must hold the encoded form of
 * one of their MAC addresses. CheckMacAddress and CheckMacAddressForApp pick the folder and pass
 * it to CheckMacAddressSub. CheckMacAddressSub reads every adapter's address through
 * GetMacAddress, encodes each one with ConvertMacAddress and compares it with key.dat. When
 * nothing matches, it writes the raw addresses to error.dat in the same folder.
 * ReadErrorFileAndConvertWriteFile turns a file's text into key.dat, and a static flag set by
 * Trace makes CheckMacAddress succeed without any file.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Net.NetworkInformation;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace JaldaLor
{
    public class ZalratoKey
    {
        public ZalratoKey()
        {
        }

        private static object m_cs = new object();
        public static Mutex mutex = new Mutex();

        /// <summary>
        /// Ignores its argument and clears the flag set by Trace, so CheckMacAddress goes back to
        /// checking the key file.
        /// </summary>
        public static void UnLock(int password)
        {
            _passwordUnlock = false;
        }

        public static void Trace()
        {
            _passwordUnlock = true;
        }


        /// <summary>
        /// キー確認
        /// </summary>
        /// <returns></returns>
        public static bool CheckMacAddress()
        {
            // Set by Trace; the folder and key file are not looked at.
            if (_passwordUnlock)
            {
                return true;
            }

            bool bRet = false;
            string folder = string.Format("C:\\Windows\\zalrato");
            // A missing folder fails without creating it or writing error.dat, unlike
            // CheckMacAddressForApp.
            if (!Directory.Exists(folder))
            {
                return false;
            }
            bRet = CheckMacAddressSub(folder);
            return bRet;
        }

        public static bool CheckMacAddressForApp(string folder)
        {
            bool bRet = false;
            if (!Directory.Exists(folder))
            {
                // The first call for a new folder creates it and fails without writing error.dat,
                // so a second call is needed to get the address list.
                Directory.CreateDirectory(folder);
                return false;
            }
            bRet = CheckMacAddressSub(folder);
            return bRet;
        }

        public static bool CheckMacAddressSub(string folder)
        {
            bool bRet = false;
            string filename = string.Format("{0}\\key.dat", folder);
            string buf = "";
            List<string> macList = null;
            // Takes all adapters, up or not, so a key made from a disabled adapter still matches.
            GetMacAddress(out macList, false);
            if (File.Exists(filename))
            {
                StreamReader sr = null;
                try
                {
                    sr = new StreamReader(filename, Encoding.GetEncoding("Shift_JIS"));
                    // The whole file is compared as one string, so a trailing newline or any extra
                    // text in key.dat prevents a match.
                    string keybuf = sr.ReadToEnd();
                    int count = macList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        string strMac = macList[i];
                        if (strMac.Length == 12)//MACアドレス 48bit = 6byte => 16進数2桁*6 = 12文字
                        {
                            // Only 12-character addresses reach here, which fits the 12 entries
                            // ConvertMacAddress can index.
                            buf = ConvertMacAddress(strMac);
                            if (buf == keybuf)
                            {
                                bRet = true;
                                break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A read error is shown in a dialog and counts as no match, so error.dat is
                    // still written below.
                    MessageBox.Show("file読み込みエラー:" + filename + ":" + e.Message);
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
            }

            if (!bRet)
            {
                string errFilename = "";
                errFilename = string.Format("{0}\\error.dat", folder);
                StreamWriter sw = null;
                try
                {
                    // Overwrites any earlier error.dat with one raw address per CRLF-terminated
                    // line, in adapter order.
                    sw = new StreamWriter(errFilename, false, Encoding.GetEncoding("Shift_JIS"));
                    foreach (string address in macList)
                    {
                        sw.Write(address + "\r\n");
                    }

                }
                catch (Exception e)
                {
                    MessageBox.Show("file書き込みエラー:" + errFilename + ":" + e.Message);
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Reads a whole file, encodes its text with ConvertMacAddress and appends the result to
        /// key.dat in the same folder; read and write errors are swallowed, and a failed read
        /// leaves an empty string to encode.
        /// </summary>
        private static int ReadErrorFileAndConvertWriteFile(string filename)
        {
            string buf = "";
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(filename, Encoding.GetEncoding("Shift_JIS"));
                buf = sr.ReadToEnd();
            }
            catch
            {
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

            //errorファイルと同じフォルダにkey.datファイルを作成
            string strDir = Path.GetDirectoryName(filename);
            string str = ConvertMacAddress(buf);
            string writeFile = Path.Combine(strDir ?? "", "key.dat");
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(writeFile, true, Encoding.GetEncoding("Shift_JIS"));
                sw.Write(str);
            }
            catch
            {
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }


            return 0;
        }

        /// <summary>
        /// Encodes an address into the form stored in key.dat; the output is twice the input
        /// length.
        /// </summary>
        public static string ConvertMacAddress(string strMacAddress)
        {
            string strResult = "";
            int len = strMacAddress.Length;

            string[] conv = { "C", "E", "Y", "6", "O", "9", "P", "A", "K", "R", "1", "S" };
            // The address is read in reverse, each character is shifted up one code point, and
            // each is followed by the conv entry at the same position. For "AB": i=0 takes 'B' and
            // writes 'C' then conv[0]; i=1 takes 'A' and writes 'B' then conv[1]. Input longer
            // than the 12 conv entries throws IndexOutOfRangeException.
            for (int i = 0; i < len; i++)
            {
                char c = strMacAddress[len - i - 1];
                c = (char)(c + 1);
                string buf = c.ToString();
                strResult += buf;
                strResult += conv[i];
            }

            return strResult;
        }

        /// <summary>
        /// Mac取得
        /// </summary>
        public static bool GetMacAddress(out List<string> astrMacAddress)
        {
            bool bRet = GetMacAddress(out astrMacAddress, false);
            return bRet;
        }

        /// <summary>
        /// Mac取得 オプション
        /// </summary>
        public static bool GetMacAddress(out List<string> astrMacAddress, bool bOnlyUp/*upのアダプタのみ*/)
        {

            // The list is new on each call and holds one entry per adapter in the order the system
            // reports them; the result is always true.
            astrMacAddress = new List<string>();
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in adapters)
            {
                // The one-argument overload passes false, so it keeps adapters in every status.
                if (bOnlyUp && adapter.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }
                // Name, description, addresses and gateways go only to the console; only the
                // physical address is kept.
                Console.WriteLine(adapter.Name);
                Console.WriteLine(adapter.Description);
                System.Net.NetworkInformation.IPInterfaceProperties adapterProperties = adapter.GetIPProperties();
                System.Net.NetworkInformation.UnicastIPAddressInformationCollection addressies = adapterProperties.UnicastAddresses;
                foreach (System.Net.NetworkInformation.UnicastIPAddressInformation pAddress in addressies)
                {
                    Console.WriteLine(pAddress.Address.ToString());
                }
                System.Net.NetworkInformation.GatewayIPAddressInformationCollection gateways = adapterProperties.GatewayAddresses;
                foreach (System.Net.NetworkInformation.GatewayIPAddressInformation ipInfo in gateways)
                {
                    Console.WriteLine(ipInfo.Address.ToString());
                }
                System.Net.NetworkInformation.PhysicalAddress pAddr = adapter.GetPhysicalAddress();
                Console.WriteLine(pAddr.ToString());
                // PhysicalAddress.ToString gives uppercase hex with no separators, twelve
                // characters for an Ethernet address, which is the length CheckMacAddressSub
                // filters on.
                astrMacAddress.Add(pAddr.ToString());
            }
            return true;
        }


        /// <summary>
        /// アンロック用
        /// </summary>
        private static bool _passwordUnlock = false;


    }
}
