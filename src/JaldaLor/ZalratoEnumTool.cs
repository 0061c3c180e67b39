/*
 * Generic helpers over an enum type T that wrap System.Enum reflection calls: name lookup,
 * name-to-value lookup, member count and a foreach-able sequence of values. T has no enum
 * constraint, so a non-enum T fails only when a method runs, with the ArgumentException the Enum
 * calls throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace JaldaLor
{
    /// <summary>
    /// Enumクラスユーティリティ
    /// </summary>
    public static class ZalratoEnumTool<T>
    {
        ///数値のenumをチェックする
        public static bool IsDefined(int n)
        {
            // Enum.IsDefined throws when the enum's underlying type is not int.
            return Enum.IsDefined(typeof(T), n);
        }

        #region enum列挙

        public static EnumerateEnum Enumerate()
        {
            // The returned object exposes only GetEnumerator, which is enough for foreach.
            return new EnumerateEnum();
        }

        /// <summary>
        /// 項目名を返す
        /// </summary>
        public static string EnumName(T e)
        {
            return Enum.GetName(typeof(T), e);
        }

        /// <summary>
        /// 項目名を返す
        /// </summary>
        public static string[] EnumNames()
        {
            return Enum.GetNames(typeof(T));
        }

        /// <summary>
        /// 列挙名から値を返す
        /// </summary>
        public static T EnumValue(string enumName)
        {
            T type = default(T);
            // Case-sensitive linear match on names; an unknown name falls through to default(T),
            // value zero, even if no member has that value.
            foreach (T e in Enum.GetValues(typeof(T)))
            {
                string sName = EnumName((T)(e));

                if (sName == enumName)
                {
                    return (T)(e);
                }
            }

            return type;
        }

        /// <summary>
        /// Enum長さ取得
        /// </summary>
        public static int GetEnumLength()
        {
            // Counts names, so members that share a value each count.
            int len = EnumNames().Length;
            return len;
        }

        /// <summary>
        /// 列挙用クラス
        /// </summary>
        public class EnumerateEnum
        {
            public IEnumerator<T> GetEnumerator()
            {
                foreach (T e in Enum.GetValues(typeof(T)))
                    yield return (T)e;
            }
        }

        #endregion enum列挙
    }
}
