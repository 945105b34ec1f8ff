/*
 * A Stack enumerates top first, so reversing before construction makes the copy keep the same top;
 * the elements themselves are shared.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Extension
{
    public static class StackExtension
    {
        public static Stack<T> Clone<T>( this Stack<T> stack )
        {
            return new Stack<T>( stack.Reverse() );
        }
    }
}
