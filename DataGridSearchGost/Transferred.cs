/*
 * Converts a column's display text back to its stored value. GetTransferred picks a converter by
 * the exact runtime column type: bool or int. Any other type yields null. Text that matches no
 * entry yields a new plain object rather than null.
 */
using System.Windows.Forms;
using Tormevo.DataGridColumnGost;
using Tormevo.DataGridGost;

namespace Tormevo.DataGridSearchGost
{
    public class Transferred
    {
        private Transferred()
        {

        }

        public static object GetTransferred(DataGridTextBoxColumn type,string text)
        {
            // The exact type comparison means subclasses of these columns fall through to null.
            if (type.GetType() == typeof(DataGridBoolTextColumn))
                return GetDataGridBoolText((DataGridBoolTextColumn)type, text);
            else if (type.GetType() == typeof(DataGridIntTextColumn))
                return GetDataGridIntText((DataGridIntTextColumn)type, text);

            return null;

        }
        /// <summary>
        /// Перевод т-вида
        /// </summary>
        private static object GetDataGridBoolText(DataGridBoolTextColumn boolCol, string boolText)
        {
            object re = new object();
            if (boolCol.TrueText == boolText)
            {
                re = true;
            }
            // This is checked after TrueText, so false wins if both texts are equal.
            if (boolCol.FalseText == boolText)
            {
                re = false;
            }
            return re;
        }

        /// <summary>
        /// Перевод стр-вида
        /// </summary>
        private static object GetDataGridIntText(DataGridIntTextColumn intCol, string intText)
        {
            object re = new object();
            for (int i = 0; intCol.IntTextList != null && i < intCol.IntTextList.Length; i++)
            {
                if (intCol.IntTextList[i] == intText)
                {
                    // The list position is the value, so text at index 2 returns 2; the first
                    // match wins.
                    return i;
                }
            }
            return re;
        }


    }
}
