namespace PlatformNext.Configuration.Users
{
    /// <summary>
    /// User profile merchant DTO
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("UserProfileMerchantDto")]
    [Microsoft.OData.Client.KeyAttribute("Id")]
    public class UserProfileMerchantDto : Microsoft.OData.Client.BaseEntityType
    {
        /// <summary>
        /// Create a new UserProfileMerchantDto object.
        /// </summary>
        /// <param name="isActive">Initial value of IsActive.</param>
        /// <param name="paymentService">Initial value of PaymentService.</param>
        /// <param name="bankAccountValidationService">Initial value of BankAccountValidationService.</param>
        /// <param name="paymentRecoveryService">Initial value of PaymentRecoveryService.</param>
        /// <param name="recoveryService">Initial value of RecoveryService.</param>
        /// <param name="isSelected">Initial value of IsSelected.</param>
        /// <param name="numericId">Initial value of NumericId.</param>
        /// <param name="ID">Initial value of Id.</param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        public static UserProfileMerchantDto CreateUserProfileMerchantDto(bool isActive, bool paymentService, bool bankAccountValidationService, bool paymentRecoveryService, bool recoveryService, bool isSelected, long numericId, System.Guid ID)
        {
            return new UserProfileMerchantDto
            {
                IsActive = isActive,
                PaymentService = paymentService,
                BankAccountValidationService = bankAccountValidationService,
                PaymentRecoveryService = paymentRecoveryService,
                RecoveryService = recoveryService,
                IsSelected = isSelected,
                NumericId = numericId,
                Id = ID
            };
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private string _LegalName;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private string _DbaName;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private string _ExternalId;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _IsActive;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _PaymentService;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _BankAccountValidationService;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _PaymentRecoveryService;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _RecoveryService;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private System.Nullable<System.Guid> _MerchantGroupId;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private string _MerchantGroupName;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private System.Nullable<System.Guid> _PartnerId;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private string _PartnerName;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _IsSelected;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private System.Nullable<PlatformNext.Crm.Merchants.AdminReturnManagement> _AdminReturnManagement;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private long _NumericId;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private PlatformNext.Configuration.Users.UserProfileMerchantPaymentSettingsDto _PaymentSettings;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private System.Guid _Id;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("LegalName")]
        public virtual string LegalName
        {
            get
            {
                return _LegalName;
            }
            set
            {
                _LegalName = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("DbaName")]
        public virtual string DbaName
        {
            get
            {
                return _DbaName;
            }
            set
            {
                _DbaName = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("ExternalId")]
        public virtual string ExternalId
        {
            get
            {
                return _ExternalId;
            }
            set
            {
                _ExternalId = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("IsActive")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "IsActive is required.")]
        public virtual bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                _IsActive = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("PaymentService")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "PaymentService is required.")]
        public virtual bool PaymentService
        {
            get
            {
                return _PaymentService;
            }
            set
            {
                _PaymentService = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("BankAccountValidationService")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "BankAccountValidationService is required.")]
        public virtual bool BankAccountValidationService
        {
            get
            {
                return _BankAccountValidationService;
            }
            set
            {
                _BankAccountValidationService = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("PaymentRecoveryService")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "PaymentRecoveryService is required.")]
        public virtual bool PaymentRecoveryService
        {
            get
            {
                return _PaymentRecoveryService;
            }
            set
            {
                _PaymentRecoveryService = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("RecoveryService")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "RecoveryService is required.")]
        public virtual bool RecoveryService
        {
            get
            {
                return _RecoveryService;
            }
            set
            {
                _RecoveryService = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("MerchantGroupId")]
        public virtual System.Nullable<System.Guid> MerchantGroupId
        {
            get
            {
                return _MerchantGroupId;
            }
            set
            {
                _MerchantGroupId = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("MerchantGroupName")]
        public virtual string MerchantGroupName
        {
            get
            {
                return _MerchantGroupName;
            }
            set
            {
                _MerchantGroupName = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("PartnerId")]
        public virtual System.Nullable<System.Guid> PartnerId
        {
            get
            {
                return _PartnerId;
            }
            set
            {
                _PartnerId = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("PartnerName")]
        public virtual string PartnerName
        {
            get
            {
                return _PartnerName;
            }
            set
            {
                _PartnerName = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("IsSelected")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "IsSelected is required.")]
        public virtual bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                _IsSelected = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AdminReturnManagement")]
        public virtual System.Nullable<PlatformNext.Crm.Merchants.AdminReturnManagement> AdminReturnManagement
        {
            get
            {
                return _AdminReturnManagement;
            }
            set
            {
                _AdminReturnManagement = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("NumericId")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "NumericId is required.")]
        public virtual long NumericId
        {
            get
            {
                return _NumericId;
            }
            set
            {
                _NumericId = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("PaymentSettings")]
        public virtual PlatformNext.Configuration.Users.UserProfileMerchantPaymentSettingsDto PaymentSettings
        {
            get
            {
                return _PaymentSettings;
            }
            set
            {
                _PaymentSettings = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("Id")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Id is required.")]
        public virtual System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }
    }

    /// <summary>
    /// User profile payment settings
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("UserProfileMerchantPaymentSettingsDto")]
    public class UserProfileMerchantPaymentSettingsDto
    {
        /// <summary>
        /// Create a new UserProfileMerchantPaymentSettingsDto object.
        /// </summary>
        /// <param name="allowDebits">Initial value of AllowDebits.</param>
        /// <param name="allowCredits">Initial value of AllowCredits.</param>
        /// <param name="allowSameDayAchDebits">Initial value of AllowSameDayAchDebits.</param>
        /// <param name="allowSameDayAchCredits">Initial value of AllowSameDayAchCredits.</param>
        /// <param name="allowDebitArc">Initial value of AllowDebitArc.</param>
        /// <param name="allowDebitBoc">Initial value of AllowDebitBoc.</param>
        /// <param name="allowDebitCcd">Initial value of AllowDebitCcd.</param>
        /// <param name="allowDebitPop">Initial value of AllowDebitPop.</param>
        /// <param name="allowDebitPpd">Initial value of AllowDebitPpd.</param>
        /// <param name="allowDebitRck">Initial value of AllowDebitRck.</param>
        /// <param name="allowDebitTel">Initial value of AllowDebitTel.</param>
        /// <param name="allowDebitWeb">Initial value of AllowDebitWeb.</param>
        /// <param name="allowDebitIcl">Initial value of AllowDebitIcl.</param>
        /// <param name="allowCreditCcd">Initial value of AllowCreditCcd.</param>
        /// <param name="allowCreditCie">Initial value of AllowCreditCie.</param>
        /// <param name="allowCreditPpd">Initial value of AllowCreditPpd.</param>
        /// <param name="allowCreditWeb">Initial value of AllowCreditWeb.</param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        public static UserProfileMerchantPaymentSettingsDto CreateUserProfileMerchantPaymentSettingsDto(bool allowDebits, bool allowCredits, bool allowSameDayAchDebits, bool allowSameDayAchCredits, bool allowDebitArc, bool allowDebitBoc, bool allowDebitCcd, bool allowDebitPop, bool allowDebitPpd, bool allowDebitRck, bool allowDebitTel, bool allowDebitWeb, bool allowDebitIcl, bool allowCreditCcd, bool allowCreditCie, bool allowCreditPpd, bool allowCreditWeb)
        {
            return new UserProfileMerchantPaymentSettingsDto
            {
                AllowDebits = allowDebits,
                AllowCredits = allowCredits,
                AllowSameDayAchDebits = allowSameDayAchDebits,
                AllowSameDayAchCredits = allowSameDayAchCredits,
                AllowDebitArc = allowDebitArc,
                AllowDebitBoc = allowDebitBoc,
                AllowDebitCcd = allowDebitCcd,
                AllowDebitPop = allowDebitPop,
                AllowDebitPpd = allowDebitPpd,
                AllowDebitRck = allowDebitRck,
                AllowDebitTel = allowDebitTel,
                AllowDebitWeb = allowDebitWeb,
                AllowDebitIcl = allowDebitIcl,
                AllowCreditCcd = allowCreditCcd,
                AllowCreditCie = allowCreditCie,
                AllowCreditPpd = allowCreditPpd,
                AllowCreditWeb = allowCreditWeb
            };
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowDebits;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowCredits;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowSameDayAchDebits;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowSameDayAchCredits;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowDebitArc;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowDebitBoc;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowDebitCcd;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowDebitPop;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowDebitPpd;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowDebitRck;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowDebitTel;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowDebitWeb;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowDebitIcl;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowCreditCcd;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowCreditCie;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowCreditPpd;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        private bool _AllowCreditWeb;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowDebits")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowDebits is required.")]
        public virtual bool AllowDebits
        {
            get
            {
                return _AllowDebits;
            }
            set
            {
                _AllowDebits = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowCredits")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowCredits is required.")]
        public virtual bool AllowCredits
        {
            get
            {
                return _AllowCredits;
            }
            set
            {
                _AllowCredits = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowSameDayAchDebits")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowSameDayAchDebits is required.")]
        public virtual bool AllowSameDayAchDebits
        {
            get
            {
                return _AllowSameDayAchDebits;
            }
            set
            {
                _AllowSameDayAchDebits = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowSameDayAchCredits")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowSameDayAchCredits is required.")]
        public virtual bool AllowSameDayAchCredits
        {
            get
            {
                return _AllowSameDayAchCredits;
            }
            set
            {
                _AllowSameDayAchCredits = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowDebitArc")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowDebitArc is required.")]
        public virtual bool AllowDebitArc
        {
            get
            {
                return _AllowDebitArc;
            }
            set
            {
                _AllowDebitArc = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowDebitBoc")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowDebitBoc is required.")]
        public virtual bool AllowDebitBoc
        {
            get
            {
                return _AllowDebitBoc;
            }
            set
            {
                _AllowDebitBoc = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowDebitCcd")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowDebitCcd is required.")]
        public virtual bool AllowDebitCcd
        {
            get
            {
                return _AllowDebitCcd;
            }
            set
            {
                _AllowDebitCcd = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowDebitPop")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowDebitPop is required.")]
        public virtual bool AllowDebitPop
        {
            get
            {
                return _AllowDebitPop;
            }
            set
            {
                _AllowDebitPop = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowDebitPpd")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowDebitPpd is required.")]
        public virtual bool AllowDebitPpd
        {
            get
            {
                return _AllowDebitPpd;
            }
            set
            {
                _AllowDebitPpd = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowDebitRck")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowDebitRck is required.")]
        public virtual bool AllowDebitRck
        {
            get
            {
                return _AllowDebitRck;
            }
            set
            {
                _AllowDebitRck = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowDebitTel")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowDebitTel is required.")]
        public virtual bool AllowDebitTel
        {
            get
            {
                return _AllowDebitTel;
            }
            set
            {
                _AllowDebitTel = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowDebitWeb")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowDebitWeb is required.")]
        public virtual bool AllowDebitWeb
        {
            get
            {
                return _AllowDebitWeb;
            }
            set
            {
                _AllowDebitWeb = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowDebitIcl")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowDebitIcl is required.")]
        public virtual bool AllowDebitIcl
        {
            get
            {
                return _AllowDebitIcl;
            }
            set
            {
                _AllowDebitIcl = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowCreditCcd")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowCreditCcd is required.")]
        public virtual bool AllowCreditCcd
        {
            get
            {
                return _AllowCreditCcd;
            }
            set
            {
                _AllowCreditCcd = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowCreditCie")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowCreditCie is required.")]
        public virtual bool AllowCreditCie
        {
            get
            {
                return _AllowCreditCie;
            }
            set
            {
                _AllowCreditCie = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowCreditPpd")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowCreditPpd is required.")]
        public virtual bool AllowCreditPpd
        {
            get
            {
                return _AllowCreditPpd;
            }
            set
            {
                _AllowCreditPpd = value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "#VersionNumber#")]
        [Microsoft.OData.Client.OriginalNameAttribute("AllowCreditWeb")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "AllowCreditWeb is required.")]
        public virtual bool AllowCreditWeb
        {
            get
            {
                return _AllowCreditWeb;
            }
            set
            {
                _AllowCreditWeb = value;
            }
        }
    }

    /// <summary>
    /// Class containing all extension methods
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// There are no comments for UserProfileDtoSingle ByKey(IDictionary<string, object> _keys) in the schema.
        /// </summary>
        public static PlatformNext.Configuration.Users.UserProfileDtoSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<PlatformNext.Configuration.Users.UserProfileDto> _source, System.Collections.Generic.IDictionary<string, object> _keys)
        {
            return new PlatformNext.Configuration.Users.UserProfileDtoSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, _keys)));
        }
        /// <summary>
        /// There are no comments for UserProfileDtoSingle ByKey(System.Guid id) in the schema.
        /// </summary>
        public static PlatformNext.Configuration.Users.UserProfileDtoSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<PlatformNext.Configuration.Users.UserProfileDto> _source, System.Guid id)
        {
            global::System.Collections.Generic.IDictionary<string, object> _keys = new global::System.Collections.Generic.Dictionary<string, object>() { {"Id", id} };
            return new PlatformNext.Configuration.Users.UserProfileDtoSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, _keys)));
        }

        /// <summary>
        /// There are no comments for UserProfileMerchantDtoSingle ByKey(IDictionary<string, object> _keys) in the schema.
        /// </summary>
        public static PlatformNext.Configuration.Users.UserProfileMerchantDtoSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<PlatformNext.Configuration.Users.UserProfileMerchantDto> _source, System.Collections.Generic.IDictionary<string, object> _keys)
        {
            return new PlatformNext.Configuration.Users.UserProfileMerchantDtoSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, _keys)));
        }
        /// <summary>
        /// There are no comments for UserProfileMerchantDtoSingle ByKey(System.Guid id) in the schema.
        /// </summary>
        public static PlatformNext.Configuration.Users.UserProfileMerchantDtoSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<PlatformNext.Configuration.Users.UserProfileMerchantDto> _source, System.Guid id)
        {
            global::System.Collections.Generic.IDictionary<string, object> _keys = new global::System.Collections.Generic.Dictionary<string, object>() { {"Id", id} };
            return new PlatformNext.Configuration.Users.UserProfileMerchantDtoSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, _keys)));
        }
    }
}
