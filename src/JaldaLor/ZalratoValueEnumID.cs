/*
 * Extends the option value so that m_Value holds an ID from a parallel ID list rather than a
 * position. The ID's position in that list picks the display text, and Increment and SetIDNo move
 * through the IDs by position. INI and binary storage come from the base class and so store the ID
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace JaldaLor
{
    [Serializable]
    public class ZalratoValueEnumID : ZalratoValueEnum
    {
        /// <summary>
        /// Position i in this list pairs with display text i; an ID whose position has no text
        /// shows as an empty string.
        /// </summary>
        protected List<int> _idList = new List<int>();
        

        //--------------------------------------------------------------------------------------
        //タイトル、数、初期値、表示文字列を設定するコンストラクタ
        public ZalratoValueEnumID(string title, string appname, string keyname, int num, int init, List<string> dispList, List<int> idList, enSettingMode settingMode = enSettingMode.Incliment) : base(title,appname,keyname,num,init,dispList,settingMode)
        {
            // The caller's list is kept by reference, while the array constructor below copies the
            // IDs.
            _idList = idList;
        }
        //--------------------------------------------------------------------------------------
        //タイトル、数、初期値、表示文字列を設定するコンストラクタ
        public ZalratoValueEnumID(string title, string appname, string keyname, int num, int init, string[] dispArray, int[] idList, enSettingMode settingMode = enSettingMode.Incliment) : base(title,appname,keyname,num,init,dispArray, settingMode)
        {
            _idList = idList.ToList<int>();
        }

        //--------------------------------------------------------------------------------------
        //初期化のみ行うコンストラクタ
        public ZalratoValueEnumID()
        {            
            // The ID list is empty after this constructor, and the value is 0.
            Init();
        }
        //--------------------------------------------------------------------------------------
        //他と値をコピー
        public override void CopyValue(ZalratoValueBase other)
        {
            base.CopyValue(other);
            ZalratoValueEnumID val = other as ZalratoValueEnumID;

            // The IDs are taken before the clear, as a clone shares this list.
            List<int> idList = val._idList.ToList();
            this._idList.Clear();
            for (int i = 0; i < idList.Count; i++)
            {
                _idList.Add(idList[i]);
            }
        }
        //--------------------------------------------------------------------------------------
        //値の増加（テストなどで設定値を変更するため）
        public override void Increment()
        {
            // Finds the current ID's position and moves to the next one, wrapping to the first; an
            // ID not in the list gives position Count, which also wraps. e.g. IDs {10,20,30}: 20 →
            // 30, 30 → 10, 99 → 10. An empty ID list makes the indexing below throw.
            int idx = 0;
            foreach(int id in _idList)
            {
                if(id == m_Value)
                {
                    break;
                }
                idx++;
            }
            idx++;
            if(idx >= _idList.Count)
            {
                idx = 0;
            }
            m_Value = _idList[idx];
        }

        //--------------------------------------------------------------------------------------
        //初期化
        public override void Init()
        {
            m_Value = 0;
        }

        //--------------------------------------------------------------------------------------
        //今の値の型を返す
        public override Type GetValueType()
        {
            return m_Value.GetType();
        }

        //--------------------------------------------------------------------------------------
        //数を返す
        //引数 : なし
        //戻り : 値(Int)
        public int GetNum()
        {
            return m_ValueNum;
        }


        //--------------------------------------------------------------------------------------
        //値を設定
        //引数 : 値(Int)
        //戻り : 成否(bool)
        //説明
        //IDリストに無い値なら-1を設定する
        public override bool SetValue(object val)
        {
            // An ID not in the list leaves m_Value at -1, and true is still returned; e.g. IDs
            // {10,20}: 20 sets 20, 15 sets -1.
            m_Value = -1;
            foreach (int id in _idList)
            {
                if(id == (int)val)
                {
                    m_Value = id;
                    break;
                }
            }
            return true;
        }
        //--------------------------------------------------------------------------------------
        //値のみ返す
        public int GetValue()
        {
            return m_Value;
        }


        //--------------------------------------------------------------------------------------
        //IDリストの番号で値を設定
        //引数 : 番号
        public void SetIDNo(int id)
        {
            // The argument is a position in the ID list, not an ID; e.g. IDs {10,20}: 1 sets 20,
            // and 2 throws ArgumentOutOfRangeException.
            m_Value = _idList[id];
        }

        //IDリストの番号を返す
        public int GetIDNo()
        {
            // Returns the list position of the current ID, or the list count when the ID is
            // absent, e.g. -1 with IDs {10,20} gives 2.
            int idx = 0;
            foreach (int id in _idList)
            {
                if (id == m_Value)
                {
                    break;
                }
                idx++;
            }
            return idx;
        }

        //--------------------------------------------------------------------------------------
        //値を設定
        //引数 : 値
        public void SetValueString(int val)
        {
            // Sets the ID directly, without checking it against the ID list.
            m_Value = val;
        }
        //--------------------------------------------------------------------------------------
        //文字列（値のみ）に変換して返す
        //引数 : なし
        //戻り : 値(text)
        //説明
        public override string ToString()
        {
            string ret = "";

            int index = GetIDNo();
            // An absent ID yields the count from GetIDNo, so the check returns an empty string
            // instead of indexing past the texts.
            if (index >= _dispList.Count || index < 0)
            {
                ret = "";
            }
            else
            {
                ret = _dispList[index];
            }
            return ret;
        }
        //--------------------------------------------------------------------------------------
        //オブジェクトを複製
        //引数 : なし
        //戻り : オブジェクト(object)
        //説明
        //シリアライズ可能にするのに必要
        //使うときはキャストを忘れないように
        public object Clone()
        {
            // The clone shares both the ID list and the display text list with this one.
            ZalratoValueEnumID ret = (ZalratoValueEnumID)this.MemberwiseClone();
            return ret;
        }
    }
}
