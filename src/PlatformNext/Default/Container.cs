namespace Default
{
    /// <summary>
    /// There are no comments for Container in the schema.
    /// </summary>
    public partial class Container : global::Microsoft.OData.Client.DataServiceContext
    {
        /// <summary>
        /// Initialize a new Container object.
        /// </summary>
        public Container(global::System.Uri serviceRoot) :
                base(serviceRoot)
        {
        }
        /// <summary>
        /// There are no comments for UserProfileMerchants in the schema.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("UserProfileMerchants")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::PlatformNext.Configuration.Users.UserProfileMerchantDto> UserProfileMerchants
        {
            get
            {
                if ((this._UserProfileMerchants == null))
                {
                    this._UserProfileMerchants = base.CreateQuery<global::PlatformNext.Configuration.Users.UserProfileMerchantDto>("UserProfileMerchants");
                }
                return this._UserProfileMerchants;
            }
        }
        private global::Microsoft.OData.Client.DataServiceQuery<global::PlatformNext.Configuration.Users.UserProfileMerchantDto> _UserProfileMerchants;
    }
}
