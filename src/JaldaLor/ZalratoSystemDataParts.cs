/*
 * Holds one level of a settings tree: a list of value objects and a list of child levels, each
 * saved to a file named after its level. INI and XML reading and writing handle this level's
 * values first, then recurse into every child with the same folder, so each level lands as its own
 * file in one folder. Each of these four methods returns 0 on success and -1 at the first failure,
 * and later values and children are then left untouched. XML reading swaps in a newly loaded value
 * list, while INI reading fills the existing value objects in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace JaldaLor
{
    //==============================================================================================
    //各階層情報保持クラス
    //==============================================================================================
    public class ZalratoSystemDataParts
    {        
        //--------------------------------------------------------------------
        //パラメタリスト
        public List<ZalratoValueBase> ParamList
        {
            // Returns the internal list itself, so callers that add to or change it change this
            // level directly.
            get
            {
                return _valueList;
            }
        }

        //--------------------------------------------------------------------
        //子パーツリスト
        public List<ZalratoSystemDataParts> PartsList
        {
            // Returns the internal child list itself, not a copy.
            get
            {
                return _subPartsList;
            }
        }

        //--------------------------------------------------------------------
        //名前
        protected string _name = "";

        //--------------------------------------------------------------------
        //パラメタリスト
        private List<ZalratoValueBase> _valueList = new List<ZalratoValueBase>();

        //--------------------------------------------------------------------
        //子パーツリスト
        private List<ZalratoSystemDataParts> _subPartsList = new List<ZalratoSystemDataParts>();

        //--------------------------------------------------------------------------------------
        //コンストラクタ
        public ZalratoSystemDataParts(string name)
        {
            _name = name;
        }

        //--------------------------------------------------------------------------------------
        //コンストラクタ
        public ZalratoSystemDataParts()
        {
            _name = "param";
        }

        //--------------------------------------------------------------------------------------
        //バリューリストに追加
        public void AddValue(ZalratoValueBase p)
        {
            _valueList.Add(p);
        }
        //--------------------------------------------------------------------------------------
        //パーツリストに追加
        public void AddParts(ZalratoSystemDataParts p)
        {
            _subPartsList.Add(p);
        }
        //--------------------------------------------------------------------
        //---ファイル名
        private string MakeFileNameIni(string folder)
        {
            // Trailing backslashes are trimmed so "data" and "data\" both give "data\param.ini"
            // with one separator.
            folder = folder.TrimEnd('\\');

            string path = folder + @"\" + _name + @".ini";
            return path;
        }
        //--------------------------------------------------------------------
        //---ファイル名
        private string MakeFileNameXml(string folder)
        {
            // Same folder handling as the INI name, with an .xml extension.
            folder = folder.TrimEnd('\\');

            string path = folder + @"\" + _name + @".xml";
            return path;
        }
        //--------------------------------------------------------------------------------------
        //バリュー間のコピー
        public virtual void CopyValue(ZalratoSystemDataParts other)
        {
            // Copies by position: the i-th value of other goes into the i-th value here. Both
            // lists must hold the same value types in the same order, and this list must be at
            // least as long as other's. Child parts are not copied.
            int i = 0;
            foreach (ZalratoValueBase item in other.ParamList)
            {
                ZalratoValueBase otherItem = item;
                ZalratoValueBase myItem = this._valueList[i];
                myItem.CopyValue(otherItem);
                i++;
            }
        }
        //--------------------------------------------------------------------------------------
        //初期化
        public virtual void Clear()
        {
            foreach (ZalratoValueBase item in ParamList)
            {
                // Each value resets itself by its own Init, e.g. a double goes back to its initial
                // value and a color to gray; child parts are not reset.
                item.Init();
            }
        }
        //--------------------------------------------------------------------------------------
        //ファイルからのデータ読み込み
        public virtual int ReadIni(string folder)
        {
            // All values of this level read from the same file, each under its own section and
            // key.
            string filename = MakeFileNameIni(folder);

            for (int i=0;i<_valueList.Count;i++)
            {
                ZalratoValueBase item = _valueList[i];
                // Null entries in the value list are skipped.
                if (item != null)
                {
                    int ret = item.ReadIniFile(filename);
                    if (ret != 0)
                    {
                        return -1;
                    }
                }
            }
            for(int j=0;j<_subPartsList.Count;j++)
            {
                // Children get the folder, not this file name, so each builds its own file name
                // from its own name.
                int ret = _subPartsList[j].ReadIni(folder);
                if(ret != 0)
                {
                    return -1;
                }
            }
            return 0;
        }
        //--------------------------------------------------------------------------------------
        //ファイルへのデータ書き込み
        public virtual int WriteIni(string folder)
        {
            string filename = MakeFileNameIni(folder);

            for (int i=0;i<_valueList.Count;i++)
            {
                ZalratoValueBase item = _valueList[i];
                if (item != null)
                {
                    int ret = item.WriteIniFile(filename);
                    if (ret != 0)
                    {
                        return -1;
                    }
                }
            }
            for(int j=0;j<_subPartsList.Count;j++)
            {
                int ret = _subPartsList[j].WriteIni(folder);
                if(ret != 0)
                {
                    return -1;
                }
            }
            return 0;
        }
        //--------------------------------------------------------------------------------------
        //ファイルからのパラメータリスト読み込み
        public virtual int ReadXml(string folder)
        {
            string filename = MakeFileNameXml(folder);

            try
            {
                // This type list matches the one in WriteXml; the two have to be kept in step when
                // a value class is added.
                List<Type> typelist = new List<Type>();
                typelist.Add(typeof(List<ZalratoValueBase>));
                typelist.Add(typeof(ZalratoString));
                typelist.Add(typeof(ZalratoValueInt));
                typelist.Add(typeof(ZalratoValueDouble));
                typelist.Add(typeof(ZalratoValueBool));
                typelist.Add(typeof(ZalratoValueDateTime));
                typelist.Add(typeof(ZalratoValueColor));
                typelist.Add(typeof(ZalratoValueEnum));

                // The file holds an object list whose first item is the value list, as WriteXml
                // saves it. That list replaces _valueList, so objects obtained earlier through
                // ParamList are no longer part of this level.
                List<object> list = ObjectXMLSerializer<List<object>>.Load(filename, typelist.ToArray());
                this.Clear();
                this._valueList = (List<ZalratoValueBase>)list[0];
            }
            catch (Exception ex)
            {
                // Any exception while loading or casting is shown in a dialog with its full text,
                // -1 is returned and the children are not read.
                GraphicalFormMessageBox form = new GraphicalFormMessageBox(ex.ToString());
                form.ShowDialog();
                
                return -1;
            }
            for (int i=0;i<_subPartsList.Count;i++)
            {
                int ret = _subPartsList[i].ReadXml(folder);
                if(ret != 0)
                {
                    return -1;
                }
            }
            return 0;
        }
        //--------------------------------------------------------------------------------------
        //ファイルへのパラメータリスト書き込み
        public virtual int WriteXml(string folder)
        {
            string filename = MakeFileNameXml(folder);

            try
            {
                List<Type> typelist = new List<Type>();
                List<object> list = new List<object>();
                
                // The value list is wrapped as the only item of an object list, which is what
                // ReadXml takes from index 0.
                list.Add(this._valueList);

                typelist.Add(typeof(List<ZalratoValueBase>));
                typelist.Add(typeof(ZalratoString));
                typelist.Add(typeof(ZalratoValueInt));
                typelist.Add(typeof(ZalratoValueDouble));
                typelist.Add(typeof(ZalratoValueBool));
                typelist.Add(typeof(ZalratoValueDateTime));
                typelist.Add(typeof(ZalratoValueColor));
                typelist.Add(typeof(ZalratoValueEnum));

                ObjectXMLSerializer<List<object>>.Save(list, filename, typelist.ToArray());

            }
            catch (Exception)
            {
                // Unlike ReadXml, a failed save shows no message and only returns -1, and the
                // children are not written.
                return -1;
            }

            for(int i=0;i<_subPartsList.Count;i++)
            {
                int ret = _subPartsList[i].WriteXml(folder);
                if(ret != 0)
                {
                    return -1;
                }
            }
            return 0;
        }
        
    }
}
