/*
 * Wraps a non-null comparable value as a journal token and orders tokens by their wrapped values.
 * It compares against another token or against a raw value of the same runtime type.
 */
using System;
using LANSANIA.Adapter.Integration;


namespace BackOffice.Adapter.Tools
{
    [Serializable]
    public class JournalToken : IJournalToken, IComparable
    {
        private object myObjIComparable;

        public JournalToken(IComparable obj)
        {
            if (null == obj) throw new ArgumentNullException("obj");
            myObjIComparable = obj;
        }

        #region IComparable Members

        /// <summary>
        /// A token argument is first unwrapped to its Value. Null or non-comparable input throws
        /// ApplicationException, and so does a value of a different exact runtime type, such as an
        /// int against a long. For example, token(5) against token(7) gives 5.CompareTo(7), a
        /// negative number.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is JournalToken) obj = ((JournalToken)obj).Value;
            IComparable objIComparable = obj as IComparable;
            if (null == objIComparable)
            {
                throw new ApplicationException("Object must support IComparable");
            }
            if (obj.GetType() != myObjIComparable.GetType())
            {
                throw new ApplicationException("Objects are not of the same type.");
            }
            IComparable objThis = (IComparable)myObjIComparable;
            return objThis.CompareTo(objIComparable);
        }

        #endregion

        #region IJournalToken Members

        public object Value
        {
            get { return myObjIComparable; }
        }

        #endregion
    }
}
