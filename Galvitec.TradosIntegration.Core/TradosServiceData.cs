using System.Xml.Serialization;

namespace Galvitec.TradosIntegration.Core
{
[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = false, Namespace = "http://www.galvitec.eu/integration/trados/")]
public class InternalFault
{
    public InternalFaultType content;
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galvitec.eu/integration/trados/")]
public class tradosObjectId {
    
    private string extIdField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string extId {
        get {
            return this.extIdField;
        }
        set {
            this.extIdField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galvitec.eu/integration/trados/")]
public class ResourceMetadata {
    
    private string idField;
    
    private ResourceType resourceTypeField;
    
    private MapItem[] optionsField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public ResourceType resourceType {
        get {
            return this.resourceTypeField;
        }
        set {
            this.resourceTypeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
    [System.Xml.Serialization.XmlArrayItemAttribute("mapItem", IsNullable=false)]
    public MapItem[] options {
        get {
            return this.optionsField;
        }
        set {
            this.optionsField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galvitec.eu/integration/trados/")]
public class MapItem {
    
    private string keyField;
    
    private string valueField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string key {
        get {
            return this.keyField;
        }
        set {
            this.keyField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galvitec.eu/integration/trados/")]
public class FileData {
    
    private string filenameField;
    
    private byte[] contentField;
    
    private string relativeDirField;
    
    private MapItem[] optionsField;
    
    private ResourceType resourceTypeField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string filename {
        get {
            return this.filenameField;
        }
        set {
            this.filenameField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
    public byte[] content {
        get {
            return this.contentField;
        }
        set {
            this.contentField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string relativeDir {
        get {
            return this.relativeDirField;
        }
        set {
            this.relativeDirField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
    [System.Xml.Serialization.XmlArrayItemAttribute("mapItem", IsNullable=false)]
    public MapItem[] options {
        get {
            return this.optionsField;
        }
        set {
            this.optionsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public ResourceType resourceType {
        get {
            return this.resourceTypeField;
        }
        set {
            this.resourceTypeField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galvitec.eu/integration/trados/")]
public class FileContent {
    
    private string filenameField;
    
    private byte[] contentField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string filename {
        get {
            return this.filenameField;
        }
        set {
            this.filenameField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
    public byte[] content {
        get {
            return this.contentField;
        }
        set {
            this.contentField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galvitec.eu/integration/trados/")]
public class FileDataResponse {
    
    private string filenameField;
    
    private string relativeDirField;
    
    private tradosObjectId fileIdField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string filename {
        get {
            return this.filenameField;
        }
        set {
            this.filenameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string relativeDir {
        get {
            return this.relativeDirField;
        }
        set {
            this.relativeDirField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public tradosObjectId fileId {
        get {
            return this.fileIdField;
        }
        set {
            this.fileIdField = value;
        }
    }
}
}
