/*
 * Event arguments that pair a Define.Status code with an untyped payload, both in public mutable
 * fields.
 */
using System;

namespace AlveVan
{
    public class I4EventArgs : EventArgs
    {
        public Define.Status Status;
        public Object Data;

        public I4EventArgs(Define.Status Status, object Data)
        {
            this.Status = Status;
            this.Data = Data;
        }
    }
}
