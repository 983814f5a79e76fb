/*
 * Holds one field's value, its display text, a runtime type, a column-type string and a
 * transferred flag as plain get/set properties; callers set and read them directly, and nothing
 * validates or links them.
 */
using System;

namespace Tormevo.DataGridSearchGost
{    	
    public class DataField
    {
        private string _FieldValue;
        private string _FieldText;
        private Type _FieldType;
        private string _ColumnType;
        /// <summary>
        /// Starts false, so a new instance counts as not transferred until a caller sets the
        /// property.
        /// </summary>
        private bool _IsTransferred = false;
               
        /// <summary>
        /// Leaves both strings and the Type null.
        /// </summary>
        public DataField()
        {
        }

        /// <summary>
        /// Stored exactly as assigned; null is accepted.
        /// </summary>
        public string FieldValue
        {
            get
            {
                return this._FieldValue;
            }
            set
            {
                this._FieldValue = value;
            }
        }

        public string FieldText
        {
            get
            {
                return this._FieldText;
            }
            set
            {
                this._FieldText = value;
            }
        }

        /// <summary>
        /// Kept separately from ColumnType; nothing here keeps the two consistent.
        /// </summary>
        public Type FieldType
        {
            get
            {
                return this._FieldType;
            }
            set
            {
                this._FieldType = value;
            }
        }
        public bool IsTransferred
        {
            get
            {
                return this._IsTransferred;
            }
            set
            {
                this._IsTransferred = value;
            }
        }

        public string ColumnType
        {
            get
            {
                return this._ColumnType;
            }
            set
            {
                this._ColumnType = value;
            }
        }
    }
}
