/*
 * Base for the program's coded exceptions. A subclass fills the protected _title and _dtlmsg
 * fields in FormatExDtlMsg, and Title and DtlMsg only return them, so both stay null until that
 * method runs.
 */
using System;

namespace Core.Ex
{
    public abstract class AbstractCommonException : Exception
    {
        protected string _title;
        protected string _dtlmsg;

        /// <summary>
        /// Each subclass here calls it last in its constructor, after setting the fields it reads.
        /// </summary>
        protected abstract void FormatExDtlMsg();

        public AbstractCommonException(System.Exception ex)
             : base(ex.Message, ex)
        {
        }
        public AbstractCommonException(string message, System.Exception ex)
             : base(message, ex)
        {
        }

        public string Title
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _title;
            }
        }

        public string DtlMsg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _dtlmsg;
            }
        }
    }
}
