/*
 * Event argument types that carry one to four read-only values, each arity derived from the one
 * with one value fewer. A handler typed for EventArgs<T> therefore also accepts the larger
 * variants and reads Data from them. EditableEventArgs has a settable Data that handlers may
 * replace.
 */
namespace ch.AlraBex.Lantaria
{
    public class EventArgs<T> : EventArgs
    {
        public T Data { get; private set; }

        public EventArgs(T data)
        {
            Data = data;
        }
    }

    public class EventArgs<T, TU> : EventArgs<T>
    {
        public TU Data2 { get; private set; }

        public EventArgs(T data, TU data2)
          : base(data)
        {
            Data2 = data2;
        }
    }

    public class EventArgs<T, TU, TV> : EventArgs<T, TU>
    {
        public TV Data3 { get; private set; }

        public EventArgs(T data, TU data2, TV data3)
          : base(data, data2)
        {
            Data3 = data3;
        }
    }

    public class EventArgs<T, TU, TV, TW> : EventArgs<T, TU, TV>
    {
        public TW Data4 { get; private set; }

        public EventArgs(T data, TU data2, TV data3, TW data4)
          : base(data, data2, data3)
        {
            Data4 = data4;
        }
    }

    public class EditableEventArgs<T> : EventArgs
    {
        public T? Data { get; set; }

        public EditableEventArgs(T? data)
        {
            Data = data;
        }
    }
}
