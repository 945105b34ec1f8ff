/*
 * Turns a positive number into letters the way spreadsheet columns are named, base 26 with no zero
 * digit: 1 is "a", 26 is "z", 27 is "aa". Zero or a negative number gives an empty string.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Extension
{
    public static class IntegerExtension
    {
        public static string ToLetterNumbering( this int number )
        {
            var itemOrder = new LinkedList<int>();

            while( number > 26 )
            {
                int rest = number % 26;

                // A remainder of 0 is the digit z, borrowed from the next place: 52 gives z, then
                // 1, so "az".
                if(rest == 0)
                {
                    number = (number / 26) - 1;
                    itemOrder.AddFirst(26);
                }
                else
                {
                    number = number / 26;
                    itemOrder.AddFirst(rest);
                }

            }

            if( number > 0 )
            {
                itemOrder.AddFirst( number );
            }

            return new string( itemOrder.Select( s => ( char )( 'a' + s - 1 ) ).ToArray() );
        }
    }
}
