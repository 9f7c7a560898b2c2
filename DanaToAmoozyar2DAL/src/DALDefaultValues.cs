/*
 * Provides a fixed sentinel date, 1 January of year 1 at 01:01:01.001, built fresh on each read.
 */
using System;

namespace DanaToAmoozyar2DAL
{
    public static class DALDefaultValues
    {
        public static DateTime DefaultDate
        {
            get
            {
                return new DateTime(1, 1, 1, 1, 1, 1, 1);
            }
        }
    }
}
