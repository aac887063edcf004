/*
 * Concrete class joining AbrechenbarkeitBase with the IAbrechenbarkeit interface. Apart from an
 * empty public constructor it declares no members, so its data and behaviour come entirely from
 * the base class.
 */
using System;
using System.Collections.Concurrent;
using de.ixvivia.Assist.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using System.Reflection.PortableExecutable;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Assist.Objects.Names.Attributes;
using static de.ixvivia.Charis.Objects.Abstract.Object;
using ClosedXML.Excel;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class Abrechenbarkeit : AbrechenbarkeitBase, IAbrechenbarkeit
    {
        public Abrechenbarkeit()
        { }
    }
}
