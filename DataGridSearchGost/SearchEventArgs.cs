/*
 * Carries one SQL WHERE string as event data for the select-button delegates; the constructor sets
 * it and the property lets a handler read or replace it.
 */
using System;

namespace Tormevo.DataGridSearchGost
{
    public  class SearchEventArgs:EventArgs 
    {

        private string _StrSqlWhere;


        /// <summary>
        /// Конструктор
        /// </summary>
        public SearchEventArgs(string strSqlWHere)
        {

            _StrSqlWhere = strSqlWHere;
        }

        /// <summary>
        /// Свойство. Строка с запросом выбора
        /// </summary>
        public string StrSqlWhere
        {
            // Setting it after construction replaces the string passed to the constructor.
            set
            {
                _StrSqlWhere=value;
            }
            get
            {
                return _StrSqlWhere;
            }
        }


    }
}
