using System;
using System.Net;
using System.Net.Sockets;

namespace Cash
{
    // Param
    //===========================================================================
    // A declared parameter of a routine or a library function: id, type
    // (bool, int, string, ipv4address) and default value.
    //===========================================================================
    public class Param
    {
        public String Id { get; private set; }
        public ParamTypes Type { get; private set; }
        public String TypeName { get { return Type.ToString(); } }
        // *** Never null: an absent default is ""
        public String DefaultValue { get; private set; }

        // aType is matched case-insensitively; an absent type is a string
        public Param(String aId, String aType, String aDefaultValue)
        {
            ParamTypes type = ParamTypes.STRING;

            if (String.IsNullOrEmpty(aId))
            {
                throw new FormatException("Param id must be a non-empty string");
            }
            if (aType != null && (!Enum.TryParse(aType.ToUpper(), out type) || !Enum.IsDefined(typeof(ParamTypes), type) || type == ParamTypes.__LAST__))
            {
                throw new FormatException("Param '" + aId + "' type '" + aType + "' is not a valid param type");
            }

            Id = aId;
            Type = type;
            DefaultValue = aDefaultValue ?? "";
        }

        // IsValidValue - an empty value is never valid; a library keyword is checked as the value it stands for
        public Boolean IsValidValue(String aValue)
        {
            if (String.IsNullOrEmpty(aValue))
            {
                return false;
            }

            if (LibUtils.IsLibKeyWord(aValue))
            {
                aValue = LibUtils.LibKeyWordToStrValue(aValue);
            }

            switch (Type)
            {
                case ParamTypes.BOOL:
                    Boolean boolValue;
                    return Boolean.TryParse(aValue, out boolValue);
                case ParamTypes.INT:
                    Int32 intValue;
                    return Int32.TryParse(aValue, out intValue);
                case ParamTypes.IPV4ADDRESS:
                    IPAddress address;
                    return aValue.Split('.').Length == 4 && IPAddress.TryParse(aValue, out address) && address.AddressFamily == AddressFamily.InterNetwork;
                default:
                    return true;
            }
        }
    }
}
