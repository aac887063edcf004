/*
 * Concrete configuration-share type: on top of KonfigurationShareBase it adds only a public
 * parameterless constructor and a static Singleton obtained once through AssureObject, and it is
 * exposed as IKonfigurationShare.
 */
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Abstract;
using System.Diagnostics.CodeAnalysis;
using IKonfigurationShare = de.ixvivia.Share.Interfaces.Generated.IKonfigurationShare;

namespace de.ixvivia.Share.Objects.Objects
{
    
    [global::System.CodeDom.Compiler.GeneratedCode("TellaZoCodeGeneratorMethods.GenerateInterfaceObject", "5.64.33.20001")]
    public class KonfigurationShare : KonfigurationShareBase, IKonfigurationShare
    {
        public KonfigurationShare()
        {
            
        }
        
        public static readonly KonfigurationShare Singleton = AssureObject<KonfigurationShare>();
    }
}
