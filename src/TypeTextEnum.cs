namespace IAP_APP_9C
{
    /// <summary> 地址的类型：按序号读取 chgAddrType 与 setType </summary>
    public enum TypeTextEnum
    {
        Iap = 0,
        App,
        ParNormal,
        ParImportant,
        OtaFlg,
        /// <summary> 未知类型 </summary>
        UnKnown = -1,
    }
}
