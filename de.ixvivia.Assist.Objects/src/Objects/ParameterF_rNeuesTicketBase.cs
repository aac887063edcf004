/*
 * Persistent base for a ticket-creation parameter record. It holds scalar fields and references in
 * value wrappers, lazily loads two lists, and handles database persistence, deep copy, XML import
 * and export, and data-object conversion. Each field appears in several parallel member lists (the
 * constructor, IsAmended, ReinitValues, UpdateObjectFromPersistentValues, AddUpdateAssignments,
 * AddUpdateCommandParameters and ColumnNames), so adding a column means touching all of them.
 * Attachments are compositions linked back through their ParameterTicketAnlegen attribute; they
 * are fetched by this record's Id and cached until the cache is reset. DeepCopyFrom, DeepLoad and
 * UpdateFromXml wrap their work between StartQuietMode and a StopQuietMode in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
	public abstract class ParameterFürNeuesTicketBase : Object
	{
		/// <summary>
		/// Cache for MöglicheLösungen; null means not yet computed, and RefreshDynamicValues resets
		/// it so the next read calls GetMöglicheLösungen again.
		/// </summary>
		protected IList<Lösung> möglicheLösungen;
		/// <summary>
		/// Cache for Anhänge, filled on first read from the database by this record's Id; reset to
		/// null by RefreshDynamicValues and at the end of DeepCopyFrom so a stale list is not
		/// reused.
		/// </summary>
		protected IList<Ereignisanhang> anhänge;

		/// <summary>
		/// Supplies the candidate list behind MöglicheLösungen; UpdateFromXml resolves the Lösung
		/// reference only against this list, so a solution absent from it ends up null on import.
		/// </summary>
		public abstract IList<Lösung> GetMöglicheLösungen();

		#region Association Members

		public override string DbTableName
		{
			get { return "ParameterFürNeuesTicket"; }
		}

		/// <summary>
		/// Maps an association name to a fresh child object: "MöglicheLösungen" yields a new
		/// Lösung, "Anhänge" a new attachment composition keyed on ParameterTicketAnlegen; any
		/// other name returns null, which callers must handle.
		/// </summary>
		public override Object AddObjectFor(string attributeName)
		{
			switch (attributeName)
			{
				case "MöglicheLösungen": return NewObject<Lösung>();
				case "Anhänge": return NewComposition<Ereignisanhang>("ParameterTicketAnlegen");
				default: return null;
			}
		}

		#endregion

		#region Kompositionen
		// Eine Einfügemethode für jedes Kind.

		/// <summary>
		/// Ereignisanhang aus der Liste der Anhänge öffnen
		/// </summary>
		/// <returns>Fehlertext, wenn ein Fehler auftritt; ansonsten null.</returns>
		public virtual string EreignisanhangAusAnhängeÖffnen(IObjectAdministration admin)
		{
			// Each of the five attachment list commands delegates to the admin on the "Anhänge"
			// list and returns null, meaning no error text.
			admin.ActivateSelectedRow("Anhänge");
			return null;
		}

		/// <summary>
		/// Ereignisanhang der Liste der Anhänge hinzufügen
		/// </summary>
		/// <returns>Fehlertext, wenn ein Fehler auftritt; ansonsten null.</returns>
		public virtual string EreignisanhangInAnhängeAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("Anhänge", true);
			return null;
		}

		/// <summary>
		/// Ereignisanhang aus der Liste der Anhänge löschen
		/// </summary>
		/// <returns>Fehlertext, wenn ein Fehler auftritt; ansonsten null.</returns>
		public virtual string EreignisanhangAusAnhängeLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Anhänge");
			return null;
		}

		/// <summary>
		/// Ereignisanhang aus der Liste der Anhänge nach oben verschieben
		/// </summary>
		/// <returns>Fehlertext, wenn ein Fehler auftritt; ansonsten null.</returns>
		public virtual string EreignisanhangAusAnhängeNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Anhänge");
			return null;
		}

		/// <summary>
		/// Ereignisanhang aus der Liste der Anhänge nach unten verschieben
		/// </summary>
		/// <returns>Fehlertext, wenn ein Fehler auftritt; ansonsten null.</returns>
		public virtual string EreignisanhangAusAnhängeNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Anhänge");
			return null;
		}

		/// <summary>
		/// Counts this object plus each attachment's own recursive count; with two attachments each
		/// reporting 1, the result is 1 + 2 = 3. A null Anhänge contributes 0 through the ??
		/// fallback.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			var count = 1;
			count += Anhänge?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;

			return count;
		}

		#endregion

		#region DeepCopy
		/// <summary>
		/// Copies fields and references from source, then replaces the attachments. Field reads use
		/// the null-conditional operator, so a null source yields null values and no copied
		/// attachments at this level. The progress observer is incremented once here and is passed
		/// on to each copied attachment.
		/// </summary>
		public virtual void DeepCopyFrom(ParameterFürNeuesTicket source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();

			try
			{
				Titel = source?.Titel;
				Organisation = source?.Organisation;
				Lösung = source?.Lösung;
				Dringlichkeit = source?.Dringlichkeit;
				Abrechenbarkeit = source?.Abrechenbarkeit;
				EMail = source?.EMail;
				CC = source?.CC;
				Inhalt = source?.Inhalt;
				Aufwand = source?.Aufwand;

				// Existing attachments are deleted before copying, so the target ends with exactly
				// the source's attachments, not a merge. The cached list is reset afterwards.
				DeleteAllAnhänge();
				// Each copy is written to the database immediately with its back reference already
				// set.
				CopyAnhängeFrom(source?.Anhänge, progressObserver);
				anhänge = null;
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Deletes each attachment from the database but leaves the anhänge cache as it is;
		/// DeepCopyFrom resets the cache afterwards, while other callers still see the deleted
		/// entries in Anhänge until a refresh.
		/// </summary>
		public void DeleteAllAnhänge()
		{
			if (Anhänge == null) return;

			foreach (var comp in Anhänge)
			{
				comp.DeleteInDatabase();
			}
		}

		/// <summary>
		/// For each source attachment this creates a new composition, deep-copies it, points it
		/// back at this record and writes it at once; a null list copies nothing.
		/// </summary>
		public void CopyAnhängeFrom(IList<Ereignisanhang> sourceComps, ProgressObserver progressObserver = null)
		{
			if (sourceComps == null) return;

			foreach (var comp in sourceComps)
			{
				var target = NewComposition<Ereignisanhang>("ParameterTicketAnlegen");
				target.DeepCopyFrom(comp, progressObserver);
				// The back reference must be set before WriteToDatabase, because Anhänge later
				// finds attachments by ParameterTicketAnlegen equal to this record's Id.
				target.ParameterTicketAnlegen = this as ParameterFürNeuesTicket;
				target.WriteToDatabase(true);
			}
		}
		#endregion

		#region DeepLoad
		/// <summary>
		/// Loads this record and then each attachment recursively, and logs the time taken. The
		/// null checks on the individual fields have empty bodies; the loading work is done by the
		/// base call and the attachment loop.
		/// </summary>
		public override void DeepLoad()
		{
			// Start timestamp for Log.LogDuration in the finally block, so the duration is logged
			// even when loading throws.
			var msg = DateTime.Now;

			base.DeepLoad();
			StartQuietMode();

			try
			{
				if (Id == null)
				{
				}


				if (Loid == null)
				{
				}


				if (CreatedOn == null)
				{
				}


				if (UpdatedOn == null)
				{
				}


				if (SortKey == null)
				{
				}


				if (Titel == null)
				{
				}


				if (Organisation == null)
				{
				}


				if (Lösung == null)
				{
				}


				if (Dringlichkeit == null)
				{
				}


				if (Abrechenbarkeit == null)
				{
				}


				if (EMail == null)
				{
				}


				if (CC == null)
				{
				}


				if (Inhalt == null)
				{
				}


				if (Aufwand == null)
				{
				}

				// Reading Anhänge fills the cache if it is empty, and then each attachment is
				// deep-loaded in turn.
				foreach (var comp in Anhänge)
				{
					comp.DeepLoad();
				}
			}
			finally
			{
				StopQuietMode();
				Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), msg, ToString(), null);
			}
		}
		#endregion

		//   Creation Methods	

		public static readonly string TableName = "ParameterFürNeuesTicket";

		/// <summary>
		/// Persisted columns, in the order GetColumnNamesAsString emits them. The nine data columns
		/// after SortKey are the same ones that the update methods assign.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] {
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Titel",
			"Organisation",
			"Lösung",
			"Dringlichkeit",
			"Abrechenbarkeit",
			"EMail",
			"CC",
			"Inhalt",
			"Aufwand"
		};

		/// <summary>
		/// Same entries as ColumnNames; the trailing comma is legal in a C# array initializer.
		/// </summary>
		public static readonly string[] AllColumnNames = new string[] {
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Titel",
			"Organisation",
			"Lösung",
			"Dringlichkeit",
			"Abrechenbarkeit",
			"EMail",
			"CC",
			"Inhalt",
			"Aufwand",
		};

		/// <summary>
		/// Lists the single composition property, which matches the Anhänge list and the "Anhänge"
		/// cases in AddObjectFor and UpdateFromXml.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] {
			"Anhänge",
		};

		public static readonly string IdentifyingAttributeName = "";

		/// <summary>
		/// Creates one value wrapper per data field, each bound to this object and its column name;
		/// the names must match ColumnNames and the keys read in UpdateObjectFromPersistentValues.
		/// Id, Loid, CreatedOn, UpdatedOn and SortKey are not created here.
		/// </summary>
		protected ParameterFürNeuesTicketBase()
		{
			v_Titel = new StringValue(this, "Titel");
			v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation");
			v_Lösung = new ReferenceByIdValue<Lösung>(this, "Lösung");
			v_Dringlichkeit = new ReferenceByIdValue<Dringlichkeit>(this, "Dringlichkeit");
			v_Abrechenbarkeit = new ReferenceByIdValue<Abrechenbarkeit>(this, "Abrechenbarkeit");
			v_EMail = new StringValue(this, "EMail");
			v_CC = new StringValue(this, "CC");
			v_Inhalt = new MemoValue(this, "Inhalt");
			v_Aufwand = new IntegerValue(this, "Aufwand");
		}

		//   Attributes	ParameterFürNeuesTicket	 this.

		public string Titel
		{
			get { return v_Titel._Value; }
			set { v_Titel._Value = value; }
		}
		public StringValue v_Titel { get; }

		public Organisation Organisation
		{
			get { return v_Organisation._Value; }
			// The reference setters write only when Equals reports a different value, so assigning
			// the same reference leaves the wrapper untouched; the string and integer setters
			// always write.
			set { if (!Equals(v_Organisation._Value, value)) v_Organisation._Value = value; }
		}
		public ReferenceByIdValue<Organisation> v_Organisation { get; }

		public Lösung Lösung
		{
			get { return v_Lösung._Value; }
			set { if (!Equals(v_Lösung._Value, value)) v_Lösung._Value = value; }
		}
		public ReferenceByIdValue<Lösung> v_Lösung { get; }

		public IList<Lösung> MöglicheLösungen
		{
			// Computed once per cache lifetime via GetMöglicheLösungen; if that returns null, the
			// cache stays null and the next read calls it again.
			get { return möglicheLösungen ?? (möglicheLösungen = GetMöglicheLösungen()); }
		}

		public Dringlichkeit Dringlichkeit
		{
			get { return v_Dringlichkeit._Value; }
			set { if (!Equals(v_Dringlichkeit._Value, value)) v_Dringlichkeit._Value = value; }
		}
		public ReferenceByIdValue<Dringlichkeit> v_Dringlichkeit { get; }

		public Abrechenbarkeit Abrechenbarkeit
		{
			get { return v_Abrechenbarkeit._Value; }
			set { if (!Equals(v_Abrechenbarkeit._Value, value)) v_Abrechenbarkeit._Value = value; }
		}
		public ReferenceByIdValue<Abrechenbarkeit> v_Abrechenbarkeit { get; }

		public string EMail
		{
			get { return v_EMail._Value; }
			set { v_EMail._Value = value; }
		}
		public StringValue v_EMail { get; }

		public string CC
		{
			get { return v_CC._Value; }
			set { v_CC._Value = value; }
		}
		public StringValue v_CC { get; }

		public string Inhalt
		{
			get { return v_Inhalt._Value; }
			set { v_Inhalt._Value = value; }
		}
		public MemoValue v_Inhalt { get; }

		/// <summary>
		/// Nullable effort value; XML import maps an empty element to null.
		/// </summary>
		public int? Aufwand
		{
			get { return v_Aufwand._Value; }
			set { v_Aufwand._Value = value; }
		}
		public IntegerValue v_Aufwand { get; }

		//   Register Methods	ParameterFürNeuesTicket	 this.

		public IList<Ereignisanhang> Anhänge
		{
			// Loads attachments whose ParameterTicketAnlegen column equals this record's Id, using
			// its DbSettings. The result is cached, so attachments written later do not appear
			// until the cache is reset.
			get { return anhänge ?? (anhänge = ObjectsByValue<Ereignisanhang>("ParameterTicketAnlegen", Id, DbSettings)); }
		}

		//   OnMethods	ParameterFürNeuesTicket	

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Returns true as soon as the base or any field wrapper reports a change; a new field must
		/// be added here, or edits to it go undetected.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (v_Titel.IsAmended()) return true;
			if (v_Organisation.IsAmended()) return true;
			if (v_Lösung.IsAmended()) return true;
			if (v_Dringlichkeit.IsAmended()) return true;
			if (v_Abrechenbarkeit.IsAmended()) return true;
			if (v_EMail.IsAmended()) return true;
			if (v_CC.IsAmended()) return true;
			if (v_Inhalt.IsAmended()) return true;
			if (v_Aufwand.IsAmended()) return true;
			return false;
		}

		/// <summary>
		/// Reinitializes every field wrapper after the base; it must list the same wrappers as
		/// IsAmended.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Titel.Reinit();
			v_Organisation.Reinit();
			v_Lösung.Reinit();
			v_Dringlichkeit.Reinit();
			v_Abrechenbarkeit.Reinit();
			v_EMail.Reinit();
			v_CC.Reinit();
			v_Inhalt.Reinit();
			v_Aufwand.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// After the base deletion, each attachment is deleted as well, so attachments are removed
		/// together with their record.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();

			if (Anhänge != null)
			{
				foreach (var comp in Anhänge)
					comp.DeleteInDatabase();
			}
		}

		/// <summary>
		/// Drops both cached lists so the next read of MöglicheLösungen or Anhänge fetches fresh
		/// data.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();

			möglicheLösungen = null;

			anhänge = null;
		}

		/// <summary>
		/// Assigns only the keys present in the dictionary, so a partial row leaves the missing
		/// fields unchanged.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			if (value.ContainsKey("Titel")) v_Titel.AssignValueQuietly(value["Titel"], "Titel");
			if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
			if (value.ContainsKey("Lösung")) v_Lösung.AssignValueQuietly(value["Lösung"], "Lösung");
			if (value.ContainsKey("Dringlichkeit")) v_Dringlichkeit.AssignValueQuietly(value["Dringlichkeit"], "Dringlichkeit");
			if (value.ContainsKey("Abrechenbarkeit")) v_Abrechenbarkeit.AssignValueQuietly(value["Abrechenbarkeit"], "Abrechenbarkeit");
			if (value.ContainsKey("EMail")) v_EMail.AssignValueQuietly(value["EMail"], "EMail");
			if (value.ContainsKey("CC")) v_CC.AssignValueQuietly(value["CC"], "CC");
			if (value.ContainsKey("Inhalt")) v_Inhalt.AssignValueQuietly(value["Inhalt"], "Inhalt");
			if (value.ContainsKey("Aufwand")) v_Aufwand.AssignValueQuietly(value["Aufwand"], "Aufwand");
		}

		/// <summary>
		/// Adds one assignment per data column; the names must match the parameters added in
		/// AddUpdateCommandParameters.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Titel");
			AddUpdateAssignment(assignments, "Organisation");
			AddUpdateAssignment(assignments, "Lösung");
			AddUpdateAssignment(assignments, "Dringlichkeit");
			AddUpdateAssignment(assignments, "Abrechenbarkeit");
			AddUpdateAssignment(assignments, "EMail");
			AddUpdateAssignment(assignments, "CC");
			AddUpdateAssignment(assignments, "Inhalt");
			AddUpdateAssignment(assignments, "Aufwand");
		}

		/// <summary>
		/// References are written as the wrapper's Id, not as the object, so each reference column
		/// holds the referenced record's key.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Titel", Titel);
			AddDbParameter(parameters, "Organisation", v_Organisation.Id);
			AddDbParameter(parameters, "Lösung", v_Lösung.Id);
			AddDbParameter(parameters, "Dringlichkeit", v_Dringlichkeit.Id);
			AddDbParameter(parameters, "Abrechenbarkeit", v_Abrechenbarkeit.Id);
			AddDbParameter(parameters, "EMail", EMail);
			AddDbParameter(parameters, "CC", CC);
			AddDbParameter(parameters, "Inhalt", Inhalt);
			AddDbParameter(parameters, "Aufwand", Aufwand);
		}

		/// <summary>
		/// Applies the matching child elements of node to this object; unknown element names are
		/// ignored. References are looked up by the element's Loid attribute first and then by a
		/// text key (Kurzform for Organisation, Bezeichnung for Dringlichkeit and Abrechenbarkeit).
		/// When the attribute is missing or empty, the reference becomes null even if the text is
		/// set.
		/// </summary>
		public override void UpdateFromXml(System.Xml.XmlNode node)
		{
			base.UpdateFromXml(node);

			StartQuietMode();

			try
			{
				foreach (System.Xml.XmlNode child in node.ChildNodes)
				{
					var value = child.InnerText;
					var loidAttribute = child.Attributes?["Loid"]?.Value;

					switch (child.Name)
					{
						case "Loid":
							// An empty Loid element clears the Loid. The record is written to the
							// database at once, inside the loop, before any later elements are
							// processed.
							Loid = string.IsNullOrEmpty(value) ? (Guid?) null : new Guid(value);
							WriteToDatabase();
							break;
						case "Titel":
							Titel = value;
							break;
						case "Organisation":
							// For an Organisation element with a Loid attribute and the text ABC,
							// the Loid lookup runs first, and the Kurzform "ABC" is tried only if
							// it finds nothing. Guid.Parse throws on malformed attribute text.
							Organisation = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Organisation>("Loid", Guid.Parse(loidAttribute))
									?? ObjectByValue<Organisation>("Kurzform", value) : null;
							break;
						case "Lösung":
							// Searches only the candidates in MöglicheLösungen, first by Loid and
							// then by Name; a null candidate list yields null.
							Lösung = !string.IsNullOrEmpty(loidAttribute) ? (MöglicheLösungen?.FirstOrDefault(x => object.Equals(Guid.Parse(loidAttribute), x.Loid)) 
										?? MöglicheLösungen?.FirstOrDefault(x => object.Equals(x.Name, value))) : null;
							break;
						case "Dringlichkeit":
							Dringlichkeit = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Dringlichkeit>("Loid", Guid.Parse(loidAttribute))
									?? ObjectByValue<Dringlichkeit>("Bezeichnung", value) : null;
							break;
						case "Abrechenbarkeit":
							Abrechenbarkeit = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Abrechenbarkeit>("Loid", Guid.Parse(loidAttribute))
									?? ObjectByValue<Abrechenbarkeit>("Bezeichnung", value) : null;
							break;
						case "EMail":
							EMail = value;
							break;
						case "CC":
							CC = value;
							break;
						case "Inhalt":
							Inhalt = value;
							break;
						case "Aufwand":
							// Parsed with the invariant culture, so "1200" becomes 1200 whatever
							// the locale; non-numeric text throws a FormatException.
							Aufwand = !string.IsNullOrEmpty(value) ? int.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : (int?)null;
							break;
						case "Anhänge":
							// Snapshot of the current attachments. Each one matched by the import
							// is removed from it, and whatever remains is deleted afterwards, so
							// the record ends with exactly the imported set.
							var compos = Anhänge.Cast<Object>().ToList();
							foreach (System.Xml.XmlNode comp in child.ChildNodes)
							{
								var loid = comp.GetChildNodeValue("Loid");
								var bezeichnung = comp.GetChildNodeValue("Bezeichnung");

								// Matching order is Loid first, then Bezeichnung, and only then a
								// fresh composition, so re-importing the same XML updates existing
								// attachments instead of duplicating them. A node without a Loid
								// child is matched by Bezeichnung only.
								var obj = (string.IsNullOrEmpty(loid) ? null : CompositionByValue<Ereignisanhang>("ParameterTicketAnlegen", "Loid", Guid.Parse(loid)))
									?? CompositionByValue<Ereignisanhang>("ParameterTicketAnlegen", "Bezeichnung", bezeichnung)
									?? NewComposition<Ereignisanhang>("ParameterTicketAnlegen");

								// For a newly created composition Remove finds nothing and returns
								// false, which is harmless.
								compos.Remove(obj); //Element wird noch verwendet. Nicht löschen.
								obj.UpdateFromXml(comp);
								obj.ParameterTicketAnlegen = this as ParameterFürNeuesTicket;
								obj.WriteToDatabase(true);
							}

							foreach (var comp in compos)
								comp.DeleteInDatabase();

							break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Writes each field as an element after the base output. MöglicheLösungen is written as
		/// well, although UpdateFromXml does not read it back, and attachments go through
		/// IncludeElement rather than WriteElement.
		/// </summary>
		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Titel", Titel);
			writer.WriteElement("Organisation", (Object)Organisation);
			writer.WriteElement("Lösung", (Object)Lösung);
			writer.WriteElement("MöglicheLösungen", MöglicheLösungen?.Select(x => (Object)x).ToArray());
			writer.WriteElement("Dringlichkeit", (Object)Dringlichkeit);
			writer.WriteElement("Abrechenbarkeit", (Object)Abrechenbarkeit);
			writer.WriteElement("EMail", EMail);
			writer.WriteElement("CC", CC);
			writer.WriteElement("Inhalt", Inhalt);
			writer.WriteElement("Aufwand", Aufwand);
			writer.IncludeElement("Anhänge", Anhänge?.Select(x => (Object)x).ToArray());
		}

		/// <summary>
		/// Flattens references to their Loids; the two lists become Loid lists, with entries that
		/// lack a Loid dropped.
		/// </summary>
		public Assist.Objects.DataObjects.ParameterFürNeuesTicket ToDataObject()
		{
			return new Assist.Objects.DataObjects.ParameterFürNeuesTicket
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Titel = Titel,
				Organisation = Organisation?.Loid,
				Lösung = Lösung?.Loid,
				MöglicheLösungen = MöglicheLösungen?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
				Dringlichkeit = Dringlichkeit?.Loid,
				Abrechenbarkeit = Abrechenbarkeit?.Loid,
				EMail = EMail,
				CC = CC,
				Inhalt = Inhalt,
				Aufwand = Aufwand,
				Anhänge = Anhänge?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
			};
		}

		/// <summary>
		/// Sets the fields from the data object, resolving references by Loid; Id, SortKey and both
		/// lists are not taken over.
		/// </summary>
		public void UpdateFromDataObject(Assist.Objects.DataObjects.ParameterFürNeuesTicket from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Titel = from.Titel;
			Organisation = ObjectByLoid<Organisation>(from.Organisation);
			Lösung = ObjectByLoid<Lösung>(from.Lösung);
			Dringlichkeit = ObjectByLoid<Dringlichkeit>(from.Dringlichkeit);
			Abrechenbarkeit = ObjectByLoid<Abrechenbarkeit>(from.Abrechenbarkeit);
			EMail = from.EMail;
			CC = from.CC;
			Inhalt = from.Inhalt;
			Aufwand = from.Aufwand;
		}

		public override string EntityName { get { return "Parameter für neues Ticket"; } }

		#region Static Methods

		public static string GetColumnNamesAsString(string prefix)
		{
			// Emits each column as prefix.[Name], for example x.[Titel], joined by
			// ToCommaSeparatedString.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static ParameterFürNeuesTicket NewObject()
		{
			return Object.NewObject<ParameterFürNeuesTicket>();
		}

		/// <summary>
		/// Builds a label-to-Id map over all records, or over those whose inverseAttributeName
		/// column equals the target object's Id; records without an Id are skipped. Each key
		/// combines ToString with the technical Id string.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var invTargetId = (inverseAttributeTarget as Object)?.Id;
			return ((string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<ParameterFürNeuesTicket>() : ObjectsByValue<ParameterFürNeuesTicket>(inverseAttributeName, invTargetId)).Where(x => x.Id != null))
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static IList<ParameterFürNeuesTicket> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<ParameterFürNeuesTicket>(settings);
		}

		/// <summary>
		/// Returns at most 10 rows ordered by UpdatedOn and then Id, after the known-up-to
		/// condition, which suits reading in batches. additionalJoins and additionalConditions are
		/// inserted verbatim; because they follow "1=1", the conditions must begin with "and".
		/// </summary>
		public static IList<ParameterFürNeuesTicket> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
		var sql = $@"select top 10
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

		return ObjectsUsingSql<ParameterFürNeuesTicket>(sql);
		}

		public static ParameterFürNeuesTicket ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<ParameterFürNeuesTicket>(id, settings);
		}

		public static ParameterFürNeuesTicket ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<ParameterFürNeuesTicket>(loid, settings);
		}

		public static ParameterFürNeuesTicket OwnObject()
		{
			return OwnObject<ParameterFürNeuesTicket>();
		}

		public static IList<ParameterFürNeuesTicket> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<ParameterFürNeuesTicket>(columnName, value);
		}

		public static IList<ParameterFürNeuesTicket> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<ParameterFürNeuesTicket>(columnName, value);
		}

		public static IList<ParameterFürNeuesTicket> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<ParameterFürNeuesTicket>(columnName, value);
		}

		public static IList<ParameterFürNeuesTicket> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<ParameterFürNeuesTicket>(columnName, value);
		}

		public static IList<ParameterFürNeuesTicket> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<ParameterFürNeuesTicket>(columnName, value);
		}

		public static IList<ParameterFürNeuesTicket> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<ParameterFürNeuesTicket>(columnName, value);
		}

		public static IList<ParameterFürNeuesTicket> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<ParameterFürNeuesTicket>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// The value is converted with "as string", so a non-string value reaches the LIKE
			// condition as null.
			return BuildSelectStatement(typeof(ParameterFürNeuesTicket), new LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(ParameterFürNeuesTicket), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(ParameterFürNeuesTicket), condition, (OrderByColumn)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(ParameterFürNeuesTicket), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// Wraps a single order column in an array, or passes null when none is given.
			return BuildSelectStatement(typeof(ParameterFürNeuesTicket), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(ParameterFürNeuesTicket), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(ParameterFürNeuesTicket), condition, orderByColumns, tableNameInSql, false);
		}

		#endregion
	}
}
