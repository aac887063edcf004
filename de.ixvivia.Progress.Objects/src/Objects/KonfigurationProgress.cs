/*
 * Gives the concrete, instantiable KonfigurationProgress type. All of its fields, persistence, XML
 * and query members come from KonfigurationProgressBase, and its constructor only calls the base
 * constructor.
 */
using System;
using System.Data.Common;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using XmlWriter = System.Xml.XmlWriter;

namespace de.ixvivia.Progress.Objects.Objects
{
	public class KonfigurationProgress : KonfigurationProgressBase, IKonfigurationProgress
	{
		public KonfigurationProgress() : base()
		{
		}
	}
}
