/*
 * Each wrapper pairs a public Value field with the IsChanged flag inherited from UTypes. The
 * value-type wrappers are nullable, so an unset value is null, which differs from 0 or false.
 */
using System;

namespace Weltador.Ledger.TypeLibrary
{
    public class UTypes
    {
        public bool IsChanged;
    }

    public class uString : UTypes
    {
        public string Value;
    }

    public class uInt : UTypes
    {
        public Int32? Value;
    }

    public class uDecimal : UTypes
    {
        public Decimal? Value;
    }

    public class uDate : UTypes
    {
        public DateTime? Value;
    }

    public class uBool : UTypes
    {
        public Boolean? Value;
    }
}
