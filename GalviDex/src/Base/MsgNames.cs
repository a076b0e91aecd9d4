/*
 * Gives message names fixed integer codes, written in a mix of hex and decimal, and no two names
 * share a value. For example, WTT_ExUserAlreadyExists is written as 450, while its neighbours
 * 0x1c3 to 0x1c5 are 451 to 453, so 450 to 453 form one consecutive run.
 */
namespace GalviDex.Base
{
    public enum MsgNames
    {
        WT_3DModelError = 0xec,
        WT_CatFileSelectionFailed = 40,
        WT_CatImportMayTakeLongTime = 0x57,
        WT_ListPrice = 0xca,
        WT_PerLastPO = 0xcc,
        WT_PerLastPrice = 0xcb,
        WT_PriceList_PriceUpdate = 0x152,
        WT_PriceUpdate = 0x153,
        WT_PurchaseRequisition = 0xf1,
        WT_ServiceRequisition = 0x163,
        WTT_ExMustNotDeleteDefaultRole = 0x1c5,
        WTT_ExMustNotDeleteUserAdmin = 0x1c4,
        WTT_ExpertIsNotInstalled = 0x191,
        WTT_ExRoleAlreadyExists = 0x193,
        WTT_ExUserAlreadyExists = 450,
        WTT_QReallyDeleteRole = 0x19c,
        WTT_QReallyDeleteUser = 0x1c3
    }
}
