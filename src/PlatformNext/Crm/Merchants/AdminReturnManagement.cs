/*
 * Each member carries OriginalNameAttribute so the OData client maps it to the service's name for
 * that value. Numbering starts at 1, so the default value 0 matches no member.
 */
namespace PlatformNext.Crm.Merchants
{
    [global::Microsoft.OData.Client.OriginalNameAttribute("AdminReturnManagement")]
    public enum AdminReturnManagement
    {
        [global::Microsoft.OData.Client.OriginalNameAttribute("NotManaged")]
        NotManaged = 1,

        [global::Microsoft.OData.Client.OriginalNameAttribute("MerchantManaged")]
        MerchantManaged = 2,

        [global::Microsoft.OData.Client.OriginalNameAttribute("PlatformManaged")]
        PlatformManaged = 3,
    }
}
