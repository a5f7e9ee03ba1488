namespace PlatformNext.Configuration.Users
{
    /// <summary>
    /// There are no comments for UserProfileDtoSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("UserProfileDtoSingle")]
    public partial class UserProfileDtoSingle : Microsoft.OData.Client.DataServiceQuerySingle<UserProfileDto>
    {
        /// <summary>
        /// Initialize a new UserProfileDtoSingle object.
        /// </summary>
        public UserProfileDtoSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
    }
    /// <summary>
    /// User profile DTO
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("UserProfileDto")]
    [Microsoft.OData.Client.KeyAttribute("Id")]
    public partial class UserProfileDto : Microsoft.OData.Client.BaseEntityType
    {
        [Microsoft.OData.Client.OriginalNameAttribute("Id")]
        public virtual System.Guid Id { get; set; }
    }
    /// <summary>
    /// There are no comments for UserProfileMerchantDtoSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("UserProfileMerchantDtoSingle")]
    public partial class UserProfileMerchantDtoSingle : Microsoft.OData.Client.DataServiceQuerySingle<UserProfileMerchantDto>
    {
        /// <summary>
        /// Initialize a new UserProfileMerchantDtoSingle object.
        /// </summary>
        public UserProfileMerchantDtoSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
    }
}
