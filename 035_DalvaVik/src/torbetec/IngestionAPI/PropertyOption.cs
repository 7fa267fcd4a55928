namespace DalvaVik.torbetec.IngestionAPI {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://soap.assetarchive.example/10-2008/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    public enum PropertyOption {
        
        /// <remarks/>
        INDEXABLE,
        
        /// <remarks/>
        DISPLAYABLE,
    }
}
