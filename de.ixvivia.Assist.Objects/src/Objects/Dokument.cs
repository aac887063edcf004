/*
 * Declares the document class on top of DokumentBase and IDokument; its only member is an empty
 * public constructor, so all behaviour is inherited.
 */
using System.Runtime.CompilerServices;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Assist.Objects.Names;
using static de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class Dokument : DokumentBase, IDokument
    {
        /// <include file='Dokument.xml' path='Objects/DokumentAPI/Methode[@name="Dokument"]/*'/>
        public Dokument()
        { }
    }
}
