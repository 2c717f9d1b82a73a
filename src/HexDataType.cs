/*
 * Lists the record kinds an Intel HEX line can carry, with each value equal to the record's type
 * byte, plus an unknown value.
 */
namespace IAP_APP_9C
{
    /// <summary> Hex数据的类型：值即记录中的类型字节 </summary>
    public enum HexDataType
    {
        DataRecord_00 = 0x00,
        EndOfFileRecord_01 = 0x01,
        ExtendSegAddrRecord_02 = 0x02,
        StartSegAddrRecord_03 = 0x03,
        ExtendLinearAddrRecord_04 = 0x04,
        StartLinearAddRecord_05 = 0x05,
        /// <summary> 未知类型，不等于任何类型字节 </summary>
        UnKnown = -1,
    }
}
