// The addresses of the archive's SOAP services. The defaults point at the archive stand-in on
// 127.0.0.1 (stubs/ArchiveService); a host sets the real ones in the applicationSettings section
// DalvaVik.Properties.Settings of its .config file.
namespace DalvaVik.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18035/asl-v1/soap/AssetIdGeneratorService")]
        public string DalvaVik_torbetec_AssetIdGeneratorAPI_AssetIdGeneratorService {
            get {
                return ((string)(this["DalvaVik_torbetec_AssetIdGeneratorAPI_AssetIdGeneratorService"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18035/asl-v1/soap/RetrievalService")]
        public string DalvaVik_torbetec_RetrievalAPI_RetrievalService {
            get {
                return ((string)(this["DalvaVik_torbetec_RetrievalAPI_RetrievalService"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18035/asl-v1/soap/IngestionService")]
        public string DalvaVik_torbetec_IngestionAPI_IngestionService {
            get {
                return ((string)(this["DalvaVik_torbetec_IngestionAPI_IngestionService"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18035/asl-v1/soap/DestructionService")]
        public string DalvaVik_torbetec_DestructionAPI_DestructionService {
            get {
                return ((string)(this["DalvaVik_torbetec_DestructionAPI_DestructionService"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18035/asl-v1/soap/StorageInformationService")]
        public string DalvaVik_torbetec_StorageInformationAPI_StorageInformationService {
            get {
                return ((string)(this["DalvaVik_torbetec_StorageInformationAPI_StorageInformationService"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18035/asl-v1/soap/SearchService")]
        public string DalvaVik_torbetec_SearchAPI_SearchService {
            get {
                return ((string)(this["DalvaVik_torbetec_SearchAPI_SearchService"]));
            }
        }
    }
}
