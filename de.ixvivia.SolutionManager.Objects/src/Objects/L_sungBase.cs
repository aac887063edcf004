/*
 * Base of the Lösung object. Every database column is wrapped in a typed value object created in
 * the constructor, and each public property reads or writes that wrapper's _Value. Values derived
 * by the abstract Get* methods are cached in protected fields and cleared by RefreshDynamicValues,
 * while the two one-to-one database credentials and the four child lists load lazily through their
 * back-reference columns. The persistence overrides (IsAmended, ReinitValues, update assignments
 * and parameters, row loading, writing and deleting compositions) must all name the same columns,
 * and the XML and data-object conversions reuse the same properties. Static query helpers close
 * the class.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.SolutionManager.Objects.DataObjects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using File = de.ixvivia.Charis.Objects.Objects.File;

#pragma warning disable 660, 661

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	///<summary>
	/// Diese Klasse ist die Basisklasse zur Klasse SolutionManager.Lösung.
	///</summary>
	public abstract class LösungBase : Object
	{
		/// <summary>
		/// Caches for the derived values; null means not computed yet, so a Get* method that
		/// returns null is called again on every access.
		/// </summary>
		protected string verzeichnis;
		protected string pfadZurLösungsdatei;
		/// <summary>
		/// Wrappers for the one-to-one compositions, created on first access to v_Modelldatenbank
		/// or v_Userdatenbank. IsAmended reads these fields directly, so checking it never loads
		/// the compositions.
		/// </summary>
		protected ReferenceByIdValue<Datenbankzugangsdaten> modelldatenbank; // One2One
		protected ReferenceByIdValue<Datenbankzugangsdaten> userdatenbank; // One2One
		protected string informationFürName;
		protected bool? modellerStartenMöglich;
		protected bool? entwicklungslösungÖffnenMöglich;
		protected bool? userdatenbankUmziehenMöglich;
		protected bool? modelldatenbankUmziehenMöglich;
		/// <summary>
		/// Child lists are loaded on first access by back-reference to this Id and reset to null by
		/// RefreshDynamicValues.
		/// </summary>
		protected IList<Lösungsverweis> verwendeteLösungen;
		protected IList<Entität> entitäten;
		protected IList<Anwendungsbereitstellung> anwendungsbereitstellungen;
		protected string organisationAnzeige;
		protected IList<ÜberwachterDienst> überwachteDienste;

		/// <summary>
		/// Supplied by Lösung: the commands, their _PrepareParameter partners and the Get*
		/// computations behind the cached properties below.
		/// </summary>
		public abstract string EntwicklungslösungAnlegen(IObjectAdministration admin);
		public abstract string ModellerStarten(IObjectAdministration admin);
		public abstract string EntwicklungslösungÖffnen(IObjectAdministration admin);
		public abstract bool ModelldatenbankUmziehen_PrepareParameter(IObjectAdministration admin, ParameterFürDatenbankumzug parameter);
		public abstract string ModelldatenbankUmziehen(IObjectAdministration admin, ParameterFürDatenbankumzug parameter);
		public abstract bool UserdatenbankUmziehen_PrepareParameter(IObjectAdministration admin, ParameterFürDatenbankumzug parameter);
		public abstract string UserdatenbankUmziehen(IObjectAdministration admin, ParameterFürDatenbankumzug parameter);
		public abstract string ProjektAktualisieren(IObjectAdministration admin);
		public abstract bool CodeGenerieren_PrepareParameter(IObjectAdministration admin, ParameterFürCodeGenerieren parameter);
		public abstract string CodeGenerieren(IObjectAdministration admin, ParameterFürCodeGenerieren parameter);
		public abstract string GetVerzeichnis();
		public abstract string GetPfadZurLösungsdatei();
		public abstract string GetInformationFürName();
		public abstract bool? GetModellerStartenMöglich();
		public abstract bool? GetEntwicklungslösungÖffnenMöglich();
		public abstract bool? GetUserdatenbankUmziehenMöglich();
		public abstract bool? GetModelldatenbankUmziehenMöglich();


		/// <summary>
		/// Table used for this object's rows; TableName and EntityName carry the same text.
		/// </summary>
		public override string DbTableName { get { return "Lösung"; } }


		/// <summary>
		/// VollständigerName is the display text and the identifying attribute, so KeyIdMap keys
		/// and progress messages show it; the base text is used only when it is null.
		/// </summary>
		public override string ToString()
		{
			if (VollständigerName != null) return VollständigerName.ToString();
			return base.ToString();
		}


		/// <summary>
		/// Instantiates the composition object the attribute name refers to and return that or null, if attributeName does not refer to a 1:n composition.
		/// </summary>
		public override Object AddObjectFor(string attributeName)
		{
			// The string given to NewComposition is the child's back-reference attribute:
			// VerwendeteLösungen links through VerweisendeLösung and the other lists through
			// Lösung. Any other name, including the one-to-one compositions, yields null.
			switch (attributeName)
			{
				case "VerwendeteLösungen":
					return NewComposition<Lösungsverweis>("VerweisendeLösung");

				case "Entitäten":
					return NewComposition<Entität>("Lösung");

				case "Anwendungsbereitstellungen":
					return NewComposition<Anwendungsbereitstellung>("Lösung");

				case "ÜberwachteDienste":
					return NewComposition<ÜberwachterDienst>("Lösung");

				default:
					return null;
			}
		}

		public virtual string LösungsverweisAusVerwendeteLösungenÖffnen(IObjectAdministration admin)
		{
			// The grid commands pass the list property name as text, so it must match the property
			// name exactly, as in AddObjectFor.
			admin.ActivateSelectedRow("VerwendeteLösungen");
			return null;
		}
		public virtual string LösungsverweisInVerwendeteLösungenAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("VerwendeteLösungen", true);
			return null;
		}
		public virtual string LösungsverweisAusVerwendeteLösungenLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("VerwendeteLösungen");
			return null;
		}
		public virtual string LösungsverweisAusVerwendeteLösungenNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("VerwendeteLösungen");
			return null;
		}
		public virtual string LösungsverweisAusVerwendeteLösungenNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("VerwendeteLösungen");
			return null;
		}

		/// <summary>
		/// Same five grid commands for the Anwendungsbereitstellungen list, each returning null.
		/// </summary>
		public virtual string AnwendungsbereitstellungAusAnwendungsbereitstellungenÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Anwendungsbereitstellungen");
			return null;
		}
		public virtual string AnwendungsbereitstellungInAnwendungsbereitstellungenAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("Anwendungsbereitstellungen", true);
			return null;
		}
		public virtual string AnwendungsbereitstellungAusAnwendungsbereitstellungenLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Anwendungsbereitstellungen");
			return null;
		}
		public virtual string AnwendungsbereitstellungAusAnwendungsbereitstellungenNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Anwendungsbereitstellungen");
			return null;
		}
		public virtual string AnwendungsbereitstellungAusAnwendungsbereitstellungenNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Anwendungsbereitstellungen");
			return null;
		}

		/// <summary>
		/// Same pattern for ÜberwachteDienste.
		/// </summary>
		public virtual string ÜberwachterDienstAusÜberwachteDiensteÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("ÜberwachteDienste");
			return null;
		}
		public virtual string ÜberwachterDienstInÜberwachteDiensteAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("ÜberwachteDienste", true);
			return null;
		}
		public virtual string ÜberwachterDienstAusÜberwachteDiensteLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("ÜberwachteDienste");
			return null;
		}
		public virtual string ÜberwachterDienstAusÜberwachteDiensteNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("ÜberwachteDienste");
			return null;
		}
		public virtual string ÜberwachterDienstAusÜberwachteDiensteNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("ÜberwachteDienste");
			return null;
		}

		/// <summary>
		/// Default feeding the OrganisationAnzeige cache; null when no organisation is set.
		/// </summary>
		public virtual string GetOrganisationAnzeige() { return this.Organisation?.Anzeige; }
		/// <summary>
		/// Counts this object as 1 and adds what each composition reports, with null lists adding
		/// 0. Reading Modelldatenbank and Userdatenbank creates those compositions when none
		/// exists, so both are always counted.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			return 1
				+ this.Modelldatenbank.GetCompositionObjectsCount()
				+ this.Userdatenbank.GetCompositionObjectsCount()
				+ (VerwendeteLösungen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0)
				+ (Entitäten?.Sum(x => x.GetCompositionObjectsCount()) ?? 0)
				+ (Anwendungsbereitstellungen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0)
				+ (ÜberwachteDienste?.Sum(x => x.GetCompositionObjectsCount()) ?? 0);
		}

		/// <summary>
		/// Copies the object from the source supplied.
		/// </summary>
		public virtual void DeepCopyFrom(Lösung source, ProgressObserver progressObserver=null)
		{
			// The observer advances once for this object and is handed to every nested copy below.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);

			// Quiet mode is switched off in finally, so an exception during the copy cannot leave
			// it on.
			this.StartQuietMode();
			try
			{
				// With a null source every copied column becomes null.
				Namensraum = source?.Namensraum;
				Name = source?.Name;
				VollständigerName = source?.VollständigerName;
				Lösungsdatei = source?.Lösungsdatei;
				ModelldatenbankHost = source?.ModelldatenbankHost;
				Modelldatenbankname = source?.Modelldatenbankname;
				UserdatenbankHost = source?.UserdatenbankHost;
				Userdatenbankname = source?.Userdatenbankname;
				KundeAnzeige = source?.KundeAnzeige;
				Icon = source?.Icon;
				Lösungsname = source?.Lösungsname;
				Version = source?.Version;
				CharisVersion = source?.CharisVersion;
				DotNetVersion = source?.DotNetVersion;
				Inaktiv = source?.Inaktiv;
				Vordergrundfarbe = source?.Vordergrundfarbe;
				Hintergrundfarbe = source?.Hintergrundfarbe;
				SwiftModellGenerieren = source?.SwiftModellGenerieren;
				ZielordnerFürSwiftModell = source?.ZielordnerFürSwiftModell;

				// The one-to-one targets already exist through their getters; the source data is
				// copied into them and their back-reference set to this object.
				this.CopyModelldatenbankFrom(source?.Modelldatenbank, progressObserver);
				this.CopyUserdatenbankFrom(source?.Userdatenbank, progressObserver);
																
				// Each list is emptied in the database before copying, so the result mirrors the
				// source instead of adding to what was there.
				this.DeleteAllVerwendeteLösungen();
				this.CopyVerwendeteLösungenFrom(source?.VerwendeteLösungen, progressObserver);
				this.DeleteAllEntitäten();
				this.CopyEntitätenFrom(source?.Entitäten, progressObserver);
				this.DeleteAllAnwendungsbereitstellungen();
				this.CopyAnwendungsbereitstellungenFrom(source?.Anwendungsbereitstellungen, progressObserver);
				this.DeleteAllÜberwachteDienste();
				this.CopyÜberwachteDiensteFrom(source?.ÜberwachteDienste, progressObserver);
			}
			finally
			{
				StopQuietMode();
			}
		}
		/// <summary>
		/// Deletes the children in the database only; the cached list field keeps its entries until
		/// RefreshDynamicValues.
		/// </summary>
		public void DeleteAllVerwendeteLösungen()
		{
			if (VerwendeteLösungen == null) return;
			foreach (Lösungsverweis x in VerwendeteLösungen) x.DeleteInDatabase();
		}
		public void DeleteAllEntitäten()
		{
			if (Entitäten == null) return;
			foreach (Entität x in Entitäten) x.DeleteInDatabase();
		}
		public void DeleteAllAnwendungsbereitstellungen()
		{
			if (Anwendungsbereitstellungen == null) return;
			foreach (Anwendungsbereitstellung x in Anwendungsbereitstellungen) x.DeleteInDatabase();
		}
		public void DeleteAllÜberwachteDienste()
		{
			if (ÜberwachteDienste == null) return;
			foreach (ÜberwachterDienst x in ÜberwachteDienste) x.DeleteInDatabase();
		}

		/// <summary>
		/// Each source child goes into a fresh composition through DeepCopyFrom. The back-reference
		/// is then set to this object, whatever the copy assigned, and the child is written.
		/// </summary>
		public void CopyVerwendeteLösungenFrom(IList<Lösungsverweis> sourceComps, ProgressObserver progressObserver=null)
		{
			if (sourceComps == null) return;

			foreach (var sourceComp in sourceComps)
			{
				var comp = NewComposition<Lösungsverweis>("VerweisendeLösung");
				comp.DeepCopyFrom(sourceComp, progressObserver);
				comp.VerweisendeLösung = this as Lösung;
				comp.WriteToDatabase(true);
			}
		}
		/// <summary>
		/// Same steps as CopyVerwendeteLösungenFrom, with the back-reference Lösung.
		/// </summary>
		public void CopyEntitätenFrom(IList<Entität> sourceComps, ProgressObserver progressObserver=null)
		{
			if (sourceComps == null) return;

			foreach (var sourceComp in sourceComps)
			{
				var comp = NewComposition<Entität>("Lösung");
				comp.DeepCopyFrom(sourceComp, progressObserver);
				comp.Lösung = this as Lösung;
				comp.WriteToDatabase(true);
			}
		}
		/// <summary>
		/// Same steps, with the back-reference Lösung.
		/// </summary>
		public void CopyAnwendungsbereitstellungenFrom(IList<Anwendungsbereitstellung> sourceComps, ProgressObserver progressObserver=null)
		{
			if (sourceComps == null) return;

			foreach (var sourceComp in sourceComps)
			{
				var comp = NewComposition<Anwendungsbereitstellung>("Lösung");
				comp.DeepCopyFrom(sourceComp, progressObserver);
				comp.Lösung = this as Lösung;
				comp.WriteToDatabase(true);
			}
		}
		/// <summary>
		/// Same steps, with the back-reference Lösung.
		/// </summary>
		public void CopyÜberwachteDiensteFrom(IList<ÜberwachterDienst> sourceComps, ProgressObserver progressObserver=null)
		{
			if (sourceComps == null) return;

			foreach (var sourceComp in sourceComps)
			{
				var comp = NewComposition<ÜberwachterDienst>("Lösung");
				comp.DeepCopyFrom(sourceComp, progressObserver);
				comp.Lösung = this as Lösung;
				comp.WriteToDatabase(true);
			}
		}

		/// <summary>
		/// Copies into the existing Modelldatenbank composition instead of creating a new one, so
		/// the same record is kept and overwritten.
		/// </summary>
		public void CopyModelldatenbankFrom(Datenbankzugangsdaten sourceComp, ProgressObserver progressObserver=null)
		{
			this.Modelldatenbank.DeepCopyFrom(sourceComp, progressObserver);
			this.Modelldatenbank.ModelldatenbankLösung = this as Lösung;
			this.Modelldatenbank.WriteToDatabase(true);
		}
		/// <summary>
		/// Same as CopyModelldatenbankFrom, through UserdatenbankLösung.
		/// </summary>
		public void CopyUserdatenbankFrom(Datenbankzugangsdaten sourceComp, ProgressObserver progressObserver=null)
		{
			this.Userdatenbank.DeepCopyFrom(sourceComp, progressObserver);
			this.Userdatenbank.UserdatenbankLösung = this as Lösung;
			this.Userdatenbank.WriteToDatabase(true);
		}

		/// <summary>
		/// Reads every property once so that lazily loaded values are fetched now. Icon?.Content
		/// also pulls the file content, and the compositions and child lists load recursively. The
		/// duration is logged in finally, even when loading fails.
		/// </summary>
		public override void DeepLoad()
		{
			var start = DateTime.Now;

			base.DeepLoad();
			StartQuietMode();

			try
			{
				// The discards exist only for the getters' loading side effects.
				_ = Id;
				_ = Loid;
				_ = CreatedOn;
				_ = UpdatedOn;
				_ = SortKey;
				_ = Organisation;
				_ = Namensraum;
				_ = Name;
				_ = VollständigerName;
				_ = Lösungsdatei;
				_ = ModelldatenbankHost;
				_ = Modelldatenbankname;
				_ = UserdatenbankHost;
				_ = Userdatenbankname;
				_ = KundeAnzeige;
				_ = Icon?.Content;
				_ = Lösungsname;
				_ = Version;
				_ = CharisVersion;
				_ = DotNetVersion;
				_ = Inaktiv;
				_ = Vordergrundfarbe;
				_ = Hintergrundfarbe;
				_ = SwiftModellGenerieren;
				_ = ZielordnerFürSwiftModell;
				this.Modelldatenbank.DeepLoad();
				this.Userdatenbank.DeepLoad();
				foreach (var x in VerwendeteLösungen) x.DeepLoad();
				foreach (var x in Entitäten) x.DeepLoad();
				foreach (var x in Anwendungsbereitstellungen) x.DeepLoad();
				foreach (var x in ÜberwachteDienste) x.DeepLoad();
			}
			finally
			{
				StopQuietMode();
				var method = MethodBase.GetCurrentMethod();
				if (method != null) Log.LogDuration(method, start, ToString());
			}
		}

		///<summary>
		///Instantiates SolutionManager.Lösung.
		///</summary>
		protected LösungBase()
		{
			// Each wrapper is bound to this object and its column name, which must match
			// ColumnNames, AddUpdateAssignments and UpdateObjectFromPersistentValues. The
			// one-to-one wrappers are created on first access instead of here.
			v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
			v_Namensraum = new StringValue(this, "Namensraum");
			v_Name = new StringValue(this, "Name");
			v_VollständigerName = new StringValue(this, "VollständigerName");
			v_Lösungsdatei = new StringValue(this, "Lösungsdatei");
			v_ModelldatenbankHost = new StringValue(this, "ModelldatenbankHost");
			v_Modelldatenbankname = new StringValue(this, "Modelldatenbankname");
			v_UserdatenbankHost = new StringValue(this, "UserdatenbankHost");
			v_Userdatenbankname = new StringValue(this, "Userdatenbankname");
			v_KundeAnzeige = new StringValue(this, "KundeAnzeige");
			v_Icon = new FileValue(this, "Icon");
			v_Lösungsname = new StringValue(this, "Lösungsname");
			v_Version = new StringValue(this, "Version");
			v_CharisVersion = new StringValue(this, "CharisVersion");
			v_DotNetVersion = new StringValue(this, "DotNetVersion");
			v_Inaktiv = new BooleanValue(this, "Inaktiv");
			v_Vordergrundfarbe = new StringValue(this, "Vordergrundfarbe");
			v_Hintergrundfarbe = new StringValue(this, "Hintergrundfarbe");
			v_SwiftModellGenerieren = new BooleanValue(this, "SwiftModellGenerieren");
			v_ZielordnerFürSwiftModell = new StringValue(this, "ZielordnerFürSwiftModell");
		}

		///<summary>
		///Holds the value of the column Organisation in the database.
		///</summary>
		public Organisation Organisation
		{
			get
			{
				return v_Organisation._Value;
			}
			set
			{
				// Returns early when the same organisation is assigned again, leaving the wrapper
				// untouched.
				if (Equals(v_Organisation._Value, value)) return;
				v_Organisation._Value = value;
			}
		}
		public ReferenceByIdValue<Organisation> v_Organisation { get; private set; }

		///<summary>
		///Holds the value of the column Namensraum in the database.
		///</summary>
		public string Namensraum
		{
			get
			{
				return v_Namensraum._Value;
			}
			set
			{
				// Unlike Organisation, the plain setters hand every value to the wrapper without
				// an equality check.
				v_Namensraum._Value = value;
			}
		}
		public StringValue v_Namensraum { get; private set; }

		///<summary>
		///Holds the value of the column Name in the database.
		///</summary>
		public string Name
		{
			get
			{
				return v_Name._Value;
			}
			set
			{
				v_Name._Value = value;
			}
		}
		public StringValue v_Name { get; private set; }

		///<summary>
		///Holds the value of the column VollständigerName in the database.
		///</summary>
		public string VollständigerName
		{
			get
			{
				return v_VollständigerName._Value;
			}
			set
			{
				v_VollständigerName._Value = value;
			}
		}
		public StringValue v_VollständigerName { get; private set; }

		///<summary>
		///if the property was not accessed yet, this one returns the value of GetVerzeichnis().
		///</summary>
		public string Verzeichnis
		{
			get
			{
				// Computed by GetVerzeichnis and kept until RefreshDynamicValues; a null result is
				// not kept.
				if (verzeichnis != null) return verzeichnis;
				verzeichnis = GetVerzeichnis();
				return verzeichnis;
			}
		}

		///<summary>
		///Holds the value of the column Lösungsdatei in the database.
		///</summary>
		public string Lösungsdatei
		{
			get
			{
				return v_Lösungsdatei._Value;
			}
			set
			{
				v_Lösungsdatei._Value = value;
			}
		}
		public StringValue v_Lösungsdatei { get; private set; }

		///<summary>
		///if the property was not accessed yet, this one returns the value of GetPfadZurLösungsdatei().
		///</summary>
		public string PfadZurLösungsdatei
		{
			get
			{
				// Same caching as Verzeichnis, through GetPfadZurLösungsdatei.
				if (pfadZurLösungsdatei != null) return pfadZurLösungsdatei;
				pfadZurLösungsdatei = GetPfadZurLösungsdatei();
				return pfadZurLösungsdatei;
			}
		}

		///<summary>
		///Holds the value of the column ModelldatenbankHost in the database.
		///</summary>
		public string ModelldatenbankHost
		{
			get
			{
				return v_ModelldatenbankHost._Value;
			}
			set
			{
				v_ModelldatenbankHost._Value = value;
			}
		}
		public StringValue v_ModelldatenbankHost { get; private set; }

		///<summary>
		///Holds the value of the column Modelldatenbankname in the database.
		///</summary>
		public string Modelldatenbankname
		{
			get
			{
				return v_Modelldatenbankname._Value;
			}
			set
			{
				v_Modelldatenbankname._Value = value;
			}
		}
		public StringValue v_Modelldatenbankname { get; private set; }

		///<summary>
		///Holds the value of the column UserdatenbankHost in the database.
		///</summary>
		public string UserdatenbankHost
		{
			get
			{
				return v_UserdatenbankHost._Value;
			}
			set
			{
				v_UserdatenbankHost._Value = value;
			}
		}
		public StringValue v_UserdatenbankHost { get; private set; }

		///<summary>
		///Holds the value of the column Userdatenbankname in the database.
		///</summary>
		public string Userdatenbankname
		{
			get
			{
				return v_Userdatenbankname._Value;
			}
			set
			{
				v_Userdatenbankname._Value = value;
			}
		}
		public StringValue v_Userdatenbankname { get; private set; }

		///<summary>
		///Holds the value of the column KundeAnzeige in the database.
		///</summary>
		public string KundeAnzeige
		{
			get
			{
				return v_KundeAnzeige._Value;
			}
			set
			{
				v_KundeAnzeige._Value = value;
			}
		}
		public StringValue v_KundeAnzeige { get; private set; }

		///<summary>
		///Holds the value of the column Icon in the database.
		///</summary>
		public File Icon
		{
			get
			{
				// Icon is missing from ColumnNames, so ordinary loads leave it empty. The first
				// read without a value sets ReadAllColumns, reads the whole row again and signals
				// OnAmended; after that a null Icon is returned without another read.
				if (v_Icon._Value != null) return v_Icon._Value;
				if (this.ReadAllColumns) return v_Icon._Value;

				this.ReadAllColumns = true;
				this.ReadFromDatabase();
				this.OnAmended();
				return v_Icon._Value;
			}
			set
			{
				// A null value clears the reference. Otherwise the given File is copied into this
				// object's own File, created when absent, and written at once, so the caller's
				// instance is never stored.
				if (value == null) v_Icon._Value = null;
				else
				{
					if (v_Icon._Value != null && Equals(v_Icon._Value, value)) return;
					v_Icon._Value ??= NewObject<File>();
					v_Icon._Value.DeepCopyFrom(value);
					v_Icon._Value.WriteToDatabase(true);
				}
			}
		}
		/// <summary>
		/// Write-only: loads the icon from a file path through the FileValue wrapper.
		/// </summary>
		public string Icon_AsFilePath { set { v_Icon.ValueAsFilePath = value; } }
		public FileValue v_Icon { get; private set; }

		///<summary>
		///Holds the value of the column Modelldatenbank in the database.
		///</summary>
		public Datenbankzugangsdaten Modelldatenbank
		{
			get
			{
				return v_Modelldatenbank._Value;
			}
		}
		public ReferenceByIdValue<Datenbankzugangsdaten> v_Modelldatenbank
		{
			// Builds the wrapper on first use. When it holds no value, the composition whose
			// ModelldatenbankLösung equals this Id is fetched through ObjectByValueDeleteOthers,
			// or created when there is none, and assigned quietly. AssureUptoDate runs on every
			// access.
			get
			{
				if (this.modelldatenbank == null)
				{
					this.modelldatenbank = new ReferenceByIdValue<Datenbankzugangsdaten>(this, nameof(Modelldatenbank), false);
				}
				if (this.modelldatenbank._Value == null)
				{
					var fremdeComp = ObjectByValueDeleteOthers<Datenbankzugangsdaten>("ModelldatenbankLösung", this.Id) ?? NewComposition<Datenbankzugangsdaten>("ModelldatenbankLösung");
					this.modelldatenbank.AssignValueQuietly(fremdeComp);
				}
				this.modelldatenbank._Value?.AssureUptoDate();

				return this.modelldatenbank;
			}
		}

		///<summary>
		///Holds the value of the column Userdatenbank in the database.
		///</summary>
		public Datenbankzugangsdaten Userdatenbank
		{
			get
			{
				return v_Userdatenbank._Value;
			}
		}
		public ReferenceByIdValue<Datenbankzugangsdaten> v_Userdatenbank
		{
			// Same lazy lookup for the user database, through UserdatenbankLösung.
			get
			{
				if (this.userdatenbank == null)
				{
					this.userdatenbank = new ReferenceByIdValue<Datenbankzugangsdaten>(this, nameof(Userdatenbank), false);
				}
				if (this.userdatenbank._Value == null)
				{
					var fremdeComp = ObjectByValueDeleteOthers<Datenbankzugangsdaten>("UserdatenbankLösung", this.Id) ?? NewComposition<Datenbankzugangsdaten>("UserdatenbankLösung");
					this.userdatenbank.AssignValueQuietly(fremdeComp);
				}
				this.userdatenbank._Value?.AssureUptoDate();

				return this.userdatenbank;
			}
		}

		///<summary>
		///Holds the value of the column Lösungsname in the database.
		///</summary>
		public string Lösungsname
		{
			get
			{
				return v_Lösungsname._Value;
			}
			set
			{
				v_Lösungsname._Value = value;
			}
		}
		public StringValue v_Lösungsname { get; private set; }

		///<summary>
		///if the property was not accessed yet, this one returns the value of GetInformationFürName().
		///</summary>
		public string InformationFürName
		{
			get
			{
				if (informationFürName != null) return informationFürName;
				informationFürName = GetInformationFürName();
				return informationFürName;
			}
		}

		///<summary>
		///if the property was not accessed yet, this one returns the value of GetModellerStartenMöglich().
		///</summary>
		public bool? ModellerStartenMöglich
		{
			get
			{
				// true and false stay cached, while null makes the next read call
				// GetModellerStartenMöglich again; the three flags below behave the same way.
				if (modellerStartenMöglich!=null) return modellerStartenMöglich;
				modellerStartenMöglich = GetModellerStartenMöglich();
				return modellerStartenMöglich;
			}
		}

		///<summary>
		///if the property was not accessed yet, this one returns the value of GetEntwicklungslösungÖffnenMöglich().
		///</summary>
		public bool? EntwicklungslösungÖffnenMöglich
		{
			get
			{
				if (entwicklungslösungÖffnenMöglich!=null) return entwicklungslösungÖffnenMöglich;
				entwicklungslösungÖffnenMöglich = GetEntwicklungslösungÖffnenMöglich();
				return entwicklungslösungÖffnenMöglich;
			}
		}

		///<summary>
		///if the property was not accessed yet, this one returns the value of GetUserdatenbankUmziehenMöglich().
		///</summary>
		public bool? UserdatenbankUmziehenMöglich
		{
			get
			{
				if (userdatenbankUmziehenMöglich!=null) return userdatenbankUmziehenMöglich;
				userdatenbankUmziehenMöglich = GetUserdatenbankUmziehenMöglich();
				return userdatenbankUmziehenMöglich;
			}
		}

		///<summary>
		///if the property was not accessed yet, this one returns the value of GetModelldatenbankUmziehenMöglich().
		///</summary>
		public bool? ModelldatenbankUmziehenMöglich
		{
			get
			{
				if (modelldatenbankUmziehenMöglich!=null) return modelldatenbankUmziehenMöglich;
				modelldatenbankUmziehenMöglich = GetModelldatenbankUmziehenMöglich();
				return modelldatenbankUmziehenMöglich;
			}
		}

		///<summary>
		///Holds the objects which are assigned to this Lösung in the database.
		///</summary>
		public IList<Lösungsverweis> VerwendeteLösungen
		{
			get
			{
				// Loaded where VerweisendeLösung equals this Id, using this object's DbSettings;
				// ??= keeps the list until RefreshDynamicValues clears it.
				return this.verwendeteLösungen ??= ObjectsByValue<Lösungsverweis>("VerweisendeLösung", this.Id, DbSettings);
			}
		}

		///<summary>
		///Holds the objects which are assigned to this Lösung in the database.
		///</summary>
		public IList<Entität> Entitäten
		{
			get
			{
				// Same lazy load, by the back-reference column Lösung.
				return this.entitäten ??= ObjectsByValue<Entität>("Lösung", this.Id, DbSettings);
			}
		}

		///<summary>
		///Holds the objects which are assigned to this Lösung in the database.
		///</summary>
		public IList<Anwendungsbereitstellung> Anwendungsbereitstellungen
		{
			get
			{
				// Same lazy load, by the back-reference column Lösung.
				return this.anwendungsbereitstellungen ??= ObjectsByValue<Anwendungsbereitstellung>("Lösung", this.Id, DbSettings);
			}
		}

		///<summary>
		///Holds the value of the column Version in the database.
		///</summary>
		public string Version
		{
			get
			{
				return v_Version._Value;
			}
			set
			{
				v_Version._Value = value;
			}
		}
		public StringValue v_Version { get; private set; }

		///<summary>
		///Holds the value of the column CharisVersion in the database.
		///</summary>
		public string CharisVersion
		{
			get
			{
				return v_CharisVersion._Value;
			}
			set
			{
				v_CharisVersion._Value = value;
			}
		}
		public StringValue v_CharisVersion { get; private set; }

		///<summary>
		///Holds the value of the column DotNetVersion in the database.
		///</summary>
		public string DotNetVersion
		{
			get
			{
				return v_DotNetVersion._Value;
			}
			set
			{
				v_DotNetVersion._Value = value;
			}
		}
		public StringValue v_DotNetVersion { get; private set; }

		///<summary>
		///Holds the value of the column Inaktiv in the database.
		///</summary>
		public bool? Inaktiv
		{
			get
			{
				return v_Inaktiv._Value;
			}
			set
			{
				v_Inaktiv._Value = value;
			}
		}
		public BooleanValue v_Inaktiv { get; private set; }

		///<summary>
		///Holds the value of the column Vordergrundfarbe in the database.
		///</summary>
		public string Vordergrundfarbe
		{
			get
			{
				return v_Vordergrundfarbe._Value;
			}
			set
			{
				v_Vordergrundfarbe._Value = value;
			}
		}
		public StringValue v_Vordergrundfarbe { get; private set; }

		///<summary>
		///Holds the value of the column Hintergrundfarbe in the database.
		///</summary>
		public string Hintergrundfarbe
		{
			get
			{
				return v_Hintergrundfarbe._Value;
			}
			set
			{
				v_Hintergrundfarbe._Value = value;
			}
		}
		public StringValue v_Hintergrundfarbe { get; private set; }

		///<summary>
		///Holds the value of the column SwiftModellGenerieren in the database.
		///</summary>
		public bool? SwiftModellGenerieren
		{
			get
			{
				return v_SwiftModellGenerieren._Value;
			}
			set
			{
				v_SwiftModellGenerieren._Value = value;
			}
		}
		public BooleanValue v_SwiftModellGenerieren { get; private set; }

		///<summary>
		///Holds the value of the column ZielordnerFürSwiftModell in the database.
		///</summary>
		public string ZielordnerFürSwiftModell
		{
			get
			{
				return v_ZielordnerFürSwiftModell._Value;
			}
			set
			{
				v_ZielordnerFürSwiftModell._Value = value;
			}
		}
		public StringValue v_ZielordnerFürSwiftModell { get; private set; }

		///<summary>
		///if the property was not accessed yet, this one returns the value of GetOrganisationAnzeige().
		///</summary>
		public string OrganisationAnzeige
		{
			get
			{
				// Cached result of GetOrganisationAnzeige, cleared by RefreshDynamicValues.
				if (organisationAnzeige != null) return organisationAnzeige;
				organisationAnzeige = GetOrganisationAnzeige();
				return organisationAnzeige;
			}
		}

		///<summary>
		///Holds the objects which are assigned to this Lösung in the database.
		///</summary>
		public IList<ÜberwachterDienst> ÜberwachteDienste
		{
			get
			{
				// Same lazy load, by the back-reference column Lösung.
				return this.überwachteDienste ??= ObjectsByValue<ÜberwachterDienst>("Lösung", this.Id, DbSettings);
			}
		}

		public override void OnAmended()
		{
			// Passes the amended signal on to the referenced organisation.
			base.OnAmended();
			Organisation?.OnAmended();
		}

		public override bool IsAmended()
		{
			// Stops at the first amended value. The one-to-one compositions count only when
			// already loaded, and the child lists are not checked here.
			if (base.IsAmended()) return true;
			if (v_Organisation.IsAmended()) return true;
			if (v_Namensraum.IsAmended()) return true;
			if (v_Name.IsAmended()) return true;
			if (v_VollständigerName.IsAmended()) return true;
			if (v_Lösungsdatei.IsAmended()) return true;
			if (v_ModelldatenbankHost.IsAmended()) return true;
			if (v_Modelldatenbankname.IsAmended()) return true;
			if (v_UserdatenbankHost.IsAmended()) return true;
			if (v_Userdatenbankname.IsAmended()) return true;
			if (v_KundeAnzeige.IsAmended()) return true;
			if (v_Icon.IsAmended()) return true;
			if (this.modelldatenbank?._Value?.IsAmended() == true) return true;
			if (this.userdatenbank?._Value?.IsAmended() == true) return true;
			if (v_Lösungsname.IsAmended()) return true;
			if (v_Version.IsAmended()) return true;
			if (v_CharisVersion.IsAmended()) return true;
			if (v_DotNetVersion.IsAmended()) return true;
			if (v_Inaktiv.IsAmended()) return true;
			if (v_Vordergrundfarbe.IsAmended()) return true;
			if (v_Hintergrundfarbe.IsAmended()) return true;
			if (v_SwiftModellGenerieren.IsAmended()) return true;
			if (v_ZielordnerFürSwiftModell.IsAmended()) return true;
			return false;
		}
		public override void ReinitValues()
		{
			// Reinitialises only the column wrappers; compositions and caches are left alone.
			base.ReinitValues();
			v_Organisation.Reinit();
			v_Namensraum.Reinit();
			v_Name.Reinit();
			v_VollständigerName.Reinit();
			v_Lösungsdatei.Reinit();
			v_ModelldatenbankHost.Reinit();
			v_Modelldatenbankname.Reinit();
			v_UserdatenbankHost.Reinit();
			v_Userdatenbankname.Reinit();
			v_KundeAnzeige.Reinit();
			v_Icon.Reinit();
			v_Lösungsname.Reinit();
			v_Version.Reinit();
			v_CharisVersion.Reinit();
			v_DotNetVersion.Reinit();
			v_Inaktiv.Reinit();
			v_Vordergrundfarbe.Reinit();
			v_Hintergrundfarbe.Reinit();
			v_SwiftModellGenerieren.Reinit();
			v_ZielordnerFürSwiftModell.Reinit();
		}
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}
		protected override void WriteSingleValueCompositions()
		{
			// The one-to-one compositions are written after the base writes; reading them here
			// creates them when absent.
			base.WriteSingleValueCompositions();
			Modelldatenbank?.WriteToDatabase(false);
			Userdatenbank?.WriteToDatabase(false);
		}
		protected override void DeleteCompositions()
		{
			// Deletes every composition with this object: the icon file, both credential records
			// and all children. Reading Modelldatenbank or Userdatenbank can create a composition
			// just before deleting it.
			base.DeleteCompositions();
			Icon?.DeleteInDatabase();
			Modelldatenbank?.DeleteInDatabase();
			Userdatenbank?.DeleteInDatabase();
			if (VerwendeteLösungen != null) foreach (var x in VerwendeteLösungen) x.DeleteInDatabase();
			if (Entitäten != null) foreach (var x in Entitäten) x.DeleteInDatabase();
			if (Anwendungsbereitstellungen != null) foreach (var x in Anwendungsbereitstellungen) x.DeleteInDatabase();
			if (ÜberwachteDienste != null) foreach (var x in ÜberwachteDienste) x.DeleteInDatabase();
		}
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			// Clears every cache so the next read recomputes or reloads. The one-to-one wrappers
			// keep their values, and the organisation is refreshed too.
			verzeichnis = null;
			pfadZurLösungsdatei = null;
			informationFürName = null;
			modellerStartenMöglich = null;
			entwicklungslösungÖffnenMöglich = null;
			userdatenbankUmziehenMöglich = null;
			modelldatenbankUmziehenMöglich = null;
			verwendeteLösungen = null;
			entitäten = null;
			anwendungsbereitstellungen = null;
			organisationAnzeige = null;
			überwachteDienste = null;
			Organisation?.Refresh();
		}
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only columns present in the row dictionary are assigned, quietly. Icon is absent
			// from ordinary selects, so a loaded icon keeps its value.
			if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
			if (value.ContainsKey("Namensraum")) v_Namensraum.AssignValueQuietly(value["Namensraum"], "Namensraum");
			if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
			if (value.ContainsKey("VollständigerName")) v_VollständigerName.AssignValueQuietly(value["VollständigerName"], "VollständigerName");
			if (value.ContainsKey("Lösungsdatei")) v_Lösungsdatei.AssignValueQuietly(value["Lösungsdatei"], "Lösungsdatei");
			if (value.ContainsKey("ModelldatenbankHost")) v_ModelldatenbankHost.AssignValueQuietly(value["ModelldatenbankHost"], "ModelldatenbankHost");
			if (value.ContainsKey("Modelldatenbankname")) v_Modelldatenbankname.AssignValueQuietly(value["Modelldatenbankname"], "Modelldatenbankname");
			if (value.ContainsKey("UserdatenbankHost")) v_UserdatenbankHost.AssignValueQuietly(value["UserdatenbankHost"], "UserdatenbankHost");
			if (value.ContainsKey("Userdatenbankname")) v_Userdatenbankname.AssignValueQuietly(value["Userdatenbankname"], "Userdatenbankname");
			if (value.ContainsKey("KundeAnzeige")) v_KundeAnzeige.AssignValueQuietly(value["KundeAnzeige"], "KundeAnzeige");
			if (value.ContainsKey("Icon")) v_Icon.AssignValueQuietly(value["Icon"], "Icon");
			if (value.ContainsKey("Lösungsname")) v_Lösungsname.AssignValueQuietly(value["Lösungsname"], "Lösungsname");
			if (value.ContainsKey("Version")) v_Version.AssignValueQuietly(value["Version"], "Version");
			if (value.ContainsKey("CharisVersion")) v_CharisVersion.AssignValueQuietly(value["CharisVersion"], "CharisVersion");
			if (value.ContainsKey("DotNetVersion")) v_DotNetVersion.AssignValueQuietly(value["DotNetVersion"], "DotNetVersion");
			if (value.ContainsKey("Inaktiv")) v_Inaktiv.AssignValueQuietly(value["Inaktiv"], "Inaktiv");
			if (value.ContainsKey("Vordergrundfarbe")) v_Vordergrundfarbe.AssignValueQuietly(value["Vordergrundfarbe"], "Vordergrundfarbe");
			if (value.ContainsKey("Hintergrundfarbe")) v_Hintergrundfarbe.AssignValueQuietly(value["Hintergrundfarbe"], "Hintergrundfarbe");
			if (value.ContainsKey("SwiftModellGenerieren")) v_SwiftModellGenerieren.AssignValueQuietly(value["SwiftModellGenerieren"], "SwiftModellGenerieren");
			if (value.ContainsKey("ZielordnerFürSwiftModell")) v_ZielordnerFürSwiftModell.AssignValueQuietly(value["ZielordnerFürSwiftModell"], "ZielordnerFürSwiftModell");
		}
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// The assignment names here and the parameters in AddUpdateCommandParameters must list
			// the same columns under matching names.
			AddUpdateAssignment(assignments, "Organisation");
			AddUpdateAssignment(assignments, "Namensraum");
			AddUpdateAssignment(assignments, "Name");
			AddUpdateAssignment(assignments, "VollständigerName");
			AddUpdateAssignment(assignments, "Lösungsdatei");
			AddUpdateAssignment(assignments, "ModelldatenbankHost");
			AddUpdateAssignment(assignments, "Modelldatenbankname");
			AddUpdateAssignment(assignments, "UserdatenbankHost");
			AddUpdateAssignment(assignments, "Userdatenbankname");
			AddUpdateAssignment(assignments, "KundeAnzeige");
			AddUpdateAssignment(assignments, "Icon");
			AddUpdateAssignment(assignments, "Lösungsname");
			AddUpdateAssignment(assignments, "Version");
			AddUpdateAssignment(assignments, "CharisVersion");
			AddUpdateAssignment(assignments, "DotNetVersion");
			AddUpdateAssignment(assignments, "Inaktiv");
			AddUpdateAssignment(assignments, "Vordergrundfarbe");
			AddUpdateAssignment(assignments, "Hintergrundfarbe");
			AddUpdateAssignment(assignments, "SwiftModellGenerieren");
			AddUpdateAssignment(assignments, "ZielordnerFürSwiftModell");
		}
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// Organisation is stored by its Id. Reading Icon here can trigger the full-row reread
			// in its getter when no icon is loaded.
			AddDbParameter(parameters, "Organisation", v_Organisation.Id);
			AddDbParameter(parameters, "Namensraum", Namensraum);
			AddDbParameter(parameters, "Name", Name);
			AddDbParameter(parameters, "VollständigerName", VollständigerName);
			AddDbParameter(parameters, "Lösungsdatei", Lösungsdatei);
			AddDbParameter(parameters, "ModelldatenbankHost", ModelldatenbankHost);
			AddDbParameter(parameters, "Modelldatenbankname", Modelldatenbankname);
			AddDbParameter(parameters, "UserdatenbankHost", UserdatenbankHost);
			AddDbParameter(parameters, "Userdatenbankname", Userdatenbankname);
			AddDbParameter(parameters, "KundeAnzeige", KundeAnzeige);
			AddDbParameter(parameters, "Icon", Icon);
			AddDbParameter(parameters, "Lösungsname", Lösungsname);
			AddDbParameter(parameters, "Version", Version);
			AddDbParameter(parameters, "CharisVersion", CharisVersion);
			AddDbParameter(parameters, "DotNetVersion", DotNetVersion);
			AddDbParameter(parameters, "Inaktiv", Inaktiv);
			AddDbParameter(parameters, "Vordergrundfarbe", Vordergrundfarbe);
			AddDbParameter(parameters, "Hintergrundfarbe", Hintergrundfarbe);
			AddDbParameter(parameters, "SwiftModellGenerieren", SwiftModellGenerieren);
			AddDbParameter(parameters, "ZielordnerFürSwiftModell", ZielordnerFürSwiftModell);
		}

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			this.StartQuietMode();
			try
			{
				// Child elements are matched by name. Unknown names, including the derived values
				// that WriteXml adds, are ignored.
				foreach (XmlNode childNode in node.ChildNodes)
				{
					var childNodeValue = childNode.InnerText;
					var childNodeLoid = childNode.Attributes?["Loid"]?.Value;

					switch (childNode.Name)
					{
						case nameof(Loid):
							// An empty Loid becomes null, and other text must be a valid Guid or
							// the constructor throws; the object is saved right away.
							this.Loid = (string.IsNullOrEmpty(childNodeValue) ? (Guid?)null : new Guid(childNodeValue));
							this.UpdateObjectInDatabase();
							break;
						case nameof(Organisation): // x:n:1
							// Resolved by the Loid attribute first, then by the element text as
							// Anzeige. An element without a Loid attribute sets null even when it
							// has text, and a malformed Loid throws in Guid.Parse.
							this.Organisation = string.IsNullOrEmpty(childNodeLoid) ? null : ObjectByValue<Organisation>("Loid", Guid.Parse(childNodeLoid), null) ?? ObjectByValue<Organisation>("Anzeige", childNodeValue, null);
							break;
						case nameof(Namensraum):
							this.Namensraum = childNodeValue;
							break;
						case nameof(Name):
							this.Name = childNodeValue;
							break;
						case nameof(VollständigerName):
							this.VollständigerName = childNodeValue;
							break;
						case nameof(Lösungsdatei):
							this.Lösungsdatei = childNodeValue;
							break;
						case nameof(ModelldatenbankHost):
							this.ModelldatenbankHost = childNodeValue;
							break;
						case nameof(Modelldatenbankname):
							this.Modelldatenbankname = childNodeValue;
							break;
						case nameof(UserdatenbankHost):
							this.UserdatenbankHost = childNodeValue;
							break;
						case nameof(Userdatenbankname):
							this.Userdatenbankname = childNodeValue;
							break;
						case nameof(KundeAnzeige):
							this.KundeAnzeige = childNodeValue;
							break;
						case nameof(Icon): // 0|1
							this.Icon = File.FromXmlNode(childNode);
							break;
						case nameof(Modelldatenbank):
							// Each child element is applied to the single composition found by
							// back-reference, or a new one, which is then saved, so several
							// children update the same record in turn.
							foreach (XmlNode x in childNode.ChildNodes)
							{
								var x_Update = ObjectByValue<Datenbankzugangsdaten>("ModelldatenbankLösung", this.Id) ?? NewComposition<Datenbankzugangsdaten>("ModelldatenbankLösung");
								x_Update.UpdateFromXml(x);
								x_Update.ModelldatenbankLösung = this as Lösung;
								x_Update.UpdateObjectInDatabase();
							}
							break;
						case nameof(Userdatenbank):
							foreach (XmlNode x in childNode.ChildNodes)
							{
								var x_Update = ObjectByValue<Datenbankzugangsdaten>("UserdatenbankLösung", this.Id) ?? NewComposition<Datenbankzugangsdaten>("UserdatenbankLösung");
								x_Update.UpdateFromXml(x);
								x_Update.UserdatenbankLösung = this as Lösung;
								x_Update.UpdateObjectInDatabase();
							}
							break;
						case nameof(Lösungsname):
							this.Lösungsname = childNodeValue;
							break;
						case nameof(VerwendeteLösungen): // 0:n:1
						{
							// The owner is saved first so it has an Id for the back-references.
							// Each element needs a parsable Loid child; the matching child is
							// updated, or a new one created, and it is taken out of the snapshot,
							// and whatever remains is deleted. Example: stored A and B with XML
							// holding A and C leaves A updated, C created and B deleted.
							this.UpdateObjectInDatabase();
							var existing = VerwendeteLösungen.Cast<Object>().ToList();
							foreach (XmlNode arrayElementXml in childNode.ChildNodes)
							{
								var compLoidString = arrayElementXml.GetChildNodeValue("Loid");
								var compLoid = Guid.Parse(compLoidString);

								{ // Lösungsverweis...
									var compSortKeyString = arrayElementXml.GetChildNodeValue("AsString");

									var comp = CompositionByValue<Lösungsverweis>(nameof(Lösungsverweis.VerweisendeLösung), "Loid", compLoid) ?? NewComposition<Lösungsverweis>(nameof(Lösungsverweis.VerweisendeLösung));
									existing.Remove(comp);
									comp.UpdateFromXml(arrayElementXml);
									comp.VerweisendeLösung = this as Lösung;
									comp.UpdateObjectInDatabase();
								}
							}
							foreach (var x in existing) x.DeleteInDatabase();
							break;
						}
						case nameof(Entitäten): // 0:n:1
						{
							this.UpdateObjectInDatabase();
							var existing = Entitäten.Cast<Object>().ToList();
							foreach (XmlNode arrayElementXml in childNode.ChildNodes)
							{
								var compLoidString = arrayElementXml.GetChildNodeValue("Loid");
								var compLoid = Guid.Parse(compLoidString);

								{ // Entität...
									var compName = arrayElementXml.GetChildNodeValue("Name");

									// Entities fall back to matching by Name when no child has the
									// Loid.
									var comp = CompositionByValue<Entität>("Lösung", "Loid", compLoid) ?? CompositionByValue<Entität>("Lösung", "Name", compName) ?? NewComposition<Entität>("Lösung");
									existing.Remove(comp);
									comp.UpdateFromXml(arrayElementXml);
									comp.Lösung = this as Lösung;
									comp.UpdateObjectInDatabase();
								}
							}
							foreach (var x in existing) x.DeleteInDatabase();
							break;
						}
						case nameof(Anwendungsbereitstellungen): // 0:n:1
						{
							this.UpdateObjectInDatabase();
							var existing = Anwendungsbereitstellungen.Cast<Object>().ToList();
							foreach (XmlNode arrayElementXml in childNode.ChildNodes)
							{
								var compLoidString = arrayElementXml.GetChildNodeValue("Loid");
								var compLoid = Guid.Parse(compLoidString);

								{ // Anwendungsbereitstellung...
									var compAnzeige = arrayElementXml.GetChildNodeValue(nameof(Anwendungsbereitstellung.Anzeige));

									// Falls back to matching by Anzeige when no child has the
									// Loid.
									var comp = CompositionByValue<Anwendungsbereitstellung>("Lösung", "Loid", compLoid) ?? CompositionByValue<Anwendungsbereitstellung>("Lösung", "Anzeige", compAnzeige) ?? NewComposition<Anwendungsbereitstellung>("Lösung");
									existing.Remove(comp);
									comp.UpdateFromXml(arrayElementXml);
									comp.Lösung = this as Lösung;
									comp.UpdateObjectInDatabase();
								}
							}
							foreach (var x in existing) x.DeleteInDatabase();
							break;
						}
						case nameof(Version):
							this.Version = childNodeValue;
							break;
						case nameof(CharisVersion):
							this.CharisVersion = childNodeValue;
							break;
						case nameof(DotNetVersion):
							this.DotNetVersion = childNodeValue;
							break;
						case nameof(Inaktiv):
							// bool.Parse accepts True or False in any letter case; other text
							// throws.
							this.Inaktiv = (string.IsNullOrEmpty(childNodeValue) ? (bool?)null : bool.Parse(childNodeValue));
							break;
						case nameof(Vordergrundfarbe):
							this.Vordergrundfarbe = childNodeValue;
							break;
						case nameof(Hintergrundfarbe):
							this.Hintergrundfarbe = childNodeValue;
							break;
						case nameof(SwiftModellGenerieren):
							this.SwiftModellGenerieren = (string.IsNullOrEmpty(childNodeValue) ? (bool?)null : bool.Parse(childNodeValue));
							break;
						case nameof(ZielordnerFürSwiftModell):
							this.ZielordnerFürSwiftModell = childNodeValue;
							break;
						case nameof(ÜberwachteDienste): // 0:n:1
						{
							this.UpdateObjectInDatabase();
							var existing = ÜberwachteDienste.Cast<Object>().ToList();
							foreach (XmlNode arrayElementXml in childNode.ChildNodes)
							{
								var compLoidString = arrayElementXml.GetChildNodeValue("Loid");
								var compLoid = Guid.Parse(compLoidString);

								{ // ÜberwachterDienst...
									var compSortKeyString = arrayElementXml.GetChildNodeValue("AsString");

									// Matched by Loid only; otherwise synchronised like
									// VerwendeteLösungen.
									var comp = CompositionByValue<ÜberwachterDienst>("Lösung", "Loid", compLoid) ?? NewComposition<ÜberwachterDienst>("Lösung");
									existing.Remove(comp);
									comp.UpdateFromXml(arrayElementXml);
									comp.Lösung = this as Lösung;
									comp.UpdateObjectInDatabase();
								}
							}
							foreach (var x in existing) x.DeleteInDatabase();
							break;
						}
					}
				}
			}
			finally { StopQuietMode(); }
		}
		public override void WriteXml(XmlWriter writer)
		{
			// Also writes the derived values, which computes any not yet cached, although
			// UpdateFromXml reads none of them back. The one-to-one compositions and the lists are
			// included as nested elements.
			base.WriteXml(writer);
			writer.WriteElement("Organisation", Organisation);
			writer.WriteElement("Namensraum", Namensraum);
			writer.WriteElement("Name", Name);
			writer.WriteElement("VollständigerName", VollständigerName);
			writer.WriteElement("Verzeichnis", Verzeichnis);
			writer.WriteElement("Lösungsdatei", Lösungsdatei);
			writer.WriteElement("PfadZurLösungsdatei", PfadZurLösungsdatei);
			writer.WriteElement("ModelldatenbankHost", ModelldatenbankHost);
			writer.WriteElement("Modelldatenbankname", Modelldatenbankname);
			writer.WriteElement("UserdatenbankHost", UserdatenbankHost);
			writer.WriteElement("Userdatenbankname", Userdatenbankname);
			writer.WriteElement("KundeAnzeige", KundeAnzeige);
			writer.WriteElement("Icon", Icon);
			writer.IncludeElement("Modelldatenbank", Modelldatenbank);
			writer.IncludeElement("Userdatenbank", Userdatenbank);
			writer.WriteElement("Lösungsname", Lösungsname);
			writer.WriteElement("InformationFürName", InformationFürName);
			writer.WriteElement("ModellerStartenMöglich", ModellerStartenMöglich);
			writer.WriteElement("EntwicklungslösungÖffnenMöglich", EntwicklungslösungÖffnenMöglich);
			writer.WriteElement("UserdatenbankUmziehenMöglich", UserdatenbankUmziehenMöglich);
			writer.WriteElement("ModelldatenbankUmziehenMöglich", ModelldatenbankUmziehenMöglich);
			writer.IncludeElement("VerwendeteLösungen", VerwendeteLösungen?.Select(x => (Object)x).ToArray());
			writer.IncludeElement("Entitäten", Entitäten?.Select(x => (Object)x).ToArray());
			writer.IncludeElement("Anwendungsbereitstellungen", Anwendungsbereitstellungen?.Select(x => (Object)x).ToArray());
			writer.WriteElement("Version", Version);
			writer.WriteElement("CharisVersion", CharisVersion);
			writer.WriteElement("DotNetVersion", DotNetVersion);
			writer.WriteElement("Inaktiv", Inaktiv);
			writer.WriteElement("Vordergrundfarbe", Vordergrundfarbe);
			writer.WriteElement("Hintergrundfarbe", Hintergrundfarbe);
			writer.WriteElement("SwiftModellGenerieren", SwiftModellGenerieren);
			writer.WriteElement("ZielordnerFürSwiftModell", ZielordnerFürSwiftModell);
			writer.WriteElement("OrganisationAnzeige", OrganisationAnzeige);
			writer.IncludeElement("ÜberwachteDienste", ÜberwachteDienste?.Select(x => (Object)x).ToArray());
		}

		public DataObjects.Lösung ToLightWeightDataObject()
		{
			// Lightweight form without Icon or child lists; references travel as Loids.
			var ret = new DataObjects.Lösung();
			ret.Id = Id;
			ret.Loid = Loid;
			ret.CreatedOn = CreatedOn;
			ret.UpdatedOn = UpdatedOn;
			ret.SortKey = SortKey;
			ret.Organisation = Organisation?.Loid;
			ret.Namensraum = Namensraum;
			ret.Name = Name;
			ret.VollständigerName = VollständigerName;
			ret.Verzeichnis = Verzeichnis;
			ret.Lösungsdatei = Lösungsdatei;
			ret.PfadZurLösungsdatei = PfadZurLösungsdatei;
			ret.ModelldatenbankHost = ModelldatenbankHost;
			ret.Modelldatenbankname = Modelldatenbankname;
			ret.UserdatenbankHost = UserdatenbankHost;
			ret.Userdatenbankname = Userdatenbankname;
			ret.KundeAnzeige = KundeAnzeige;
			ret.Modelldatenbank = Modelldatenbank?.Loid;
			ret.Userdatenbank = Userdatenbank?.Loid;
			ret.Lösungsname = Lösungsname;
			ret.InformationFürName = InformationFürName;
			ret.ModellerStartenMöglich = ModellerStartenMöglich;
			ret.EntwicklungslösungÖffnenMöglich = EntwicklungslösungÖffnenMöglich;
			ret.UserdatenbankUmziehenMöglich = UserdatenbankUmziehenMöglich;
			ret.ModelldatenbankUmziehenMöglich = ModelldatenbankUmziehenMöglich;
			ret.Version = Version;
			ret.CharisVersion = CharisVersion;
			ret.DotNetVersion = DotNetVersion;
			ret.Inaktiv = Inaktiv;
			ret.Vordergrundfarbe = Vordergrundfarbe;
			ret.Hintergrundfarbe = Hintergrundfarbe;
			ret.SwiftModellGenerieren = SwiftModellGenerieren;
			ret.ZielordnerFürSwiftModell = ZielordnerFürSwiftModell;
			ret.OrganisationAnzeige = OrganisationAnzeige;
			return ret;
		}

		public DataObjects.Lösung ToDataObject()
		{
			// The full form adds the icon as Base64 and the child lists as Loid lists, skipping
			// children that have no Loid yet.
			var ret = new DataObjects.Lösung();
			ret.Id = Id;
			ret.Loid = Loid;
			ret.CreatedOn = CreatedOn;
			ret.UpdatedOn = UpdatedOn;
			ret.SortKey = SortKey;
			ret.Organisation = Organisation?.Loid;
			ret.Namensraum = Namensraum;
			ret.Name = Name;
			ret.VollständigerName = VollständigerName;
			ret.Verzeichnis = Verzeichnis;
			ret.Lösungsdatei = Lösungsdatei;
			ret.PfadZurLösungsdatei = PfadZurLösungsdatei;
			ret.ModelldatenbankHost = ModelldatenbankHost;
			ret.Modelldatenbankname = Modelldatenbankname;
			ret.UserdatenbankHost = UserdatenbankHost;
			ret.Userdatenbankname = Userdatenbankname;
			ret.KundeAnzeige = KundeAnzeige;
			ret.Icon = Icon?.ToBase64();
			ret.Modelldatenbank = Modelldatenbank?.Loid;
			ret.Userdatenbank = Userdatenbank?.Loid;
			ret.Lösungsname = Lösungsname;
			ret.InformationFürName = InformationFürName;
			ret.ModellerStartenMöglich = ModellerStartenMöglich;
			ret.EntwicklungslösungÖffnenMöglich = EntwicklungslösungÖffnenMöglich;
			ret.UserdatenbankUmziehenMöglich = UserdatenbankUmziehenMöglich;
			ret.ModelldatenbankUmziehenMöglich = ModelldatenbankUmziehenMöglich;
			ret.VerwendeteLösungen = VerwendeteLösungen?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			ret.Entitäten = Entitäten?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			ret.Anwendungsbereitstellungen = Anwendungsbereitstellungen?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			ret.Version = Version;
			ret.CharisVersion = CharisVersion;
			ret.DotNetVersion = DotNetVersion;
			ret.Inaktiv = Inaktiv;
			ret.Vordergrundfarbe = Vordergrundfarbe;
			ret.Hintergrundfarbe = Hintergrundfarbe;
			ret.SwiftModellGenerieren = SwiftModellGenerieren;
			ret.ZielordnerFürSwiftModell = ZielordnerFürSwiftModell;
			ret.OrganisationAnzeige = OrganisationAnzeige;
			ret.ÜberwachteDienste = ÜberwachteDienste?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			return ret;
		}

		public void UpdateFromDataObject(DataObjects.Lösung from)
		{
			// Applies only stored columns; Id, SortKey, compositions, child lists and derived
			// values are not taken over, and the organisation is looked up by Loid.
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			this.Organisation = ObjectByLoid<Organisation>(from.Organisation);
			Namensraum = from.Namensraum;
			Name = from.Name;
			VollständigerName = from.VollständigerName;
			Lösungsdatei = from.Lösungsdatei;
			ModelldatenbankHost = from.ModelldatenbankHost;
			Modelldatenbankname = from.Modelldatenbankname;
			UserdatenbankHost = from.UserdatenbankHost;
			Userdatenbankname = from.Userdatenbankname;
			KundeAnzeige = from.KundeAnzeige;
			// An existing icon is updated in place from Base64; otherwise a new File is built from
			// it. The Icon setter then copies that into this object's own File.
			Icon = Icon != null ? Icon?.UpdateFromBase64(from.Icon) : File.FromBase64String(from.Icon);
			Lösungsname = from.Lösungsname;
			Version = from.Version;
			CharisVersion = from.CharisVersion;
			DotNetVersion = from.DotNetVersion;
			Inaktiv = from.Inaktiv;
			Vordergrundfarbe = from.Vordergrundfarbe;
			Hintergrundfarbe = from.Hintergrundfarbe;
			SwiftModellGenerieren = from.SwiftModellGenerieren;
			ZielordnerFürSwiftModell = from.ZielordnerFürSwiftModell;
		}

		public override string EntityName { get { return "Lösung"; } }

		/// <summary>
		/// Icon appears only in AllColumnNames, which is why selects built from ColumnNames leave
		/// it to the lazy getter.
		/// </summary>
		public static readonly string TableName = "Lösung";
		public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Namensraum", "Name", "VollständigerName", "Lösungsdatei", "ModelldatenbankHost", "Modelldatenbankname", "UserdatenbankHost", "Userdatenbankname", "KundeAnzeige", "Lösungsname", "Version", "CharisVersion", "DotNetVersion", "Inaktiv", "Vordergrundfarbe", "Hintergrundfarbe", "SwiftModellGenerieren", "ZielordnerFürSwiftModell" };
		public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Namensraum", "Name", "VollständigerName", "Lösungsdatei", "ModelldatenbankHost", "Modelldatenbankname", "UserdatenbankHost", "Userdatenbankname", "KundeAnzeige", "Icon", "Lösungsname", "Version", "CharisVersion", "DotNetVersion", "Inaktiv", "Vordergrundfarbe", "Hintergrundfarbe", "SwiftModellGenerieren", "ZielordnerFürSwiftModell" };
		/// <summary>
		/// Example: prefix x gives x.[Id], x.[Loid] and so on, each name in square brackets, joined
		/// by ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString(); }

		/// <summary>
		/// Names of the composition properties, and VollständigerName as the attribute that
		/// identifies a solution.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new[] { "Modelldatenbank", "Userdatenbank", "VerwendeteLösungen", "Entitäten", "Anwendungsbereitstellungen", "ÜberwachteDienste" };
		public static readonly string IdentifyingAttributeName = "VollständigerName";
		public static Lösung NewObject()
		{
			return NewObject<Lösung>();
		}
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// Without an inverse attribute all solutions are used; otherwise only those whose
			// column refers to the target's Id. Objects without an Id are skipped, and each key
			// joins ToString() and the technical Id text.
			var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
			var allObjects = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<Lösung>(inverseAttributeName, inverseAttributeTargetId);
			return allObjects.Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}
		public static IList<Lösung> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<Lösung>(settings);
		}
		public static IList<Lösung> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most 10 rows, ordered by UpdatedOn and then Id and filtered by the
			// condition GetKnownUpToSqlCondition builds from knownUpTo and knownUpToId.
			// additionalJoins and additionalConditions go into the SQL unchanged, and the
			// conditions must begin with and because they follow 1=1.
			var sql =
$@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";
			return ObjectsUsingSql<Lösung>(sql);
		}
		public static Lösung ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<Lösung>(id, settings);
		}
		public static Lösung ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<Lösung>(loid, settings);
		}
		public static Lösung OwnObject()
		{
			return OwnObject<Lösung>();
		}
		public static IList<Lösung> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<Lösung>(columnName, value);
		}
		public static IList<Lösung> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<Lösung>(columnName, value);
		}
		public static IList<Lösung> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<Lösung>(columnName, value);
		}
		public static IList<Lösung> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<Lösung>(columnName, value);
		}
		public static IList<Lösung> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<Lösung>(columnName, value);
		}
		public static IList<Lösung> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<Lösung>(columnName, value);
		}
		public static IList<Lösung> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<Lösung>(sql, settings);
		}
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string becomes null through the as cast.
			return Object.BuildSelectStatement(typeof(Lösung), new LikeCondition(columnName, value as string), false);
		}
		public static string BuildSelectStatement(string columnName, object value)
		{
			return Object.BuildSelectStatement(typeof(Lösung), new EqualCondition(new EqualColumn(columnName), value), false);
		}
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return Object.BuildSelectStatement(typeof(Lösung), condition, (OrderByColumn)null, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(Lösung), condition, orderByColumns, (string)null, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in an array, and null stays null.
			IList<OrderByColumn> columns = orderByColumns == null ? null : new[] { orderByColumns };
			return Object.BuildSelectStatement(typeof(Lösung), condition, columns, name, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(Lösung), condition, orderByColumns, (string)null, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return Object.BuildSelectStatement(typeof(Lösung), condition, orderByColumns, tableNameInSql, false);
		}

	}
}
