using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Attributes;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using System;
using System.Data.Common;

using Charis = de.ixvivia.Charis.Objects.Values;
using ChObjects = de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
    /// <summary>
    /// Benutzeraccount mit dazugehöriger Liste aller Benutzer
    /// </summary>
    [Serializable]
    [ObjectType("Benutzerverwaltung", "Objects:VerwaltungVonBenutzerCore", "Verwaltung von Benutzer", IconName = "Entity")]
    public class VerwaltungVonBenutzerCore : VerwaltungVonBenutzerCoreBase, IVerwaltungVonBenutzerCore
    {
        /////////////////////////////////////////////////////////////////////////////////////////
        // Contructor
        public VerwaltungVonBenutzerCore() : base()
        {
            // Intentionally left empty
        }
    }
}
