/*
 * Abstract base for a solution-management object. Five value carriers hold the owner, a search
 * term, an organisation, an include-inactive flag and a selected solution. Four further properties
 * come from abstract getters and stay cached until RefreshDynamicValues clears them. Owner,
 * Suchbegriff, Organisation and AuchInaktiveAnzeigen map to columns of the VerwaltungVonLösungen
 * table through UpdateObjectFromPersistentValues, AddUpdateAssignments and
 * AddUpdateCommandParameters, which must list the same names. SelektierteLösung stays out of the
 * database and IsAmended, and ResetTransientValues nulls it. UpdateFromXml, DeepCopyFrom and
 * DeepLoad run inside StartQuietMode, with StopQuietMode in a finally block, and static helpers
 * build SQL and fetch instances of the concrete VerwaltungVonLösungen type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Data.Common;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Objects;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    /// <summary>
    /// Die Klasse VerwaltungVonLösungenBase ist die abstrakte Basisklasse für  die Verwaltung von Lösungen.
    /// </summary>
    public abstract class VerwaltungVonLösungenBase: Object
    {       	
    
   		/// <summary>
   		/// Constructor for "Verwaltung von Lösungen".
   		/// </summary>
   		protected VerwaltungVonLösungenBase()
   		{
   			
   			// Initialize value carriers.
   			this.v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
   			// Each carrier gets its property name as a string key. The same strings serve as
   			// persistent-value keys, SQL column names and XML element names, so they must stay in
   			// step.
   			this.v_Suchbegriff = new StringValue(this, "Suchbegriff");
   			this.v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
   			this.v_AuchInaktiveAnzeigen = new BooleanValue(this, "AuchInaktiveAnzeigen");
   			this.v_SelektierteLösung = new ReferenceByIdValue<Lösung>(this, "SelektierteLösung", false);
   		}
   		
   		
		/// <summary>
		/// Same string as the static TableName below; the two must change together.
		/// </summary>
		public override string DbTableName { get { return "VerwaltungVonLösungen"; } }
   		
		#region "Properties"
		

		public User Owner 
		{ 
			get { return this.v_Owner._Value; } 
			set 
			{ 
				// The reference setters write only when object.Equals sees a different value, so
				// assigning the current object again leaves the carrier untouched. The Suchbegriff
				// and AuchInaktiveAnzeigen setters always write.
				if (!object.Equals(this.v_Owner._Value, value)) 
				{
					this.v_Owner._Value = value; 
				}
			}
		} public ReferenceByIdValue<User> v_Owner { get; }
		 

		public string Suchbegriff 
		{ 
			get { return this.v_Suchbegriff._Value; } 
			set { this.v_Suchbegriff._Value = value; }
		} public StringValue v_Suchbegriff { get; }
		 

		public Organisation Organisation 
		{ 
			get { return this.v_Organisation._Value; } 
			set 
			{ 
				if (!object.Equals(this.v_Organisation._Value, value)) 
				{
					this.v_Organisation._Value = value; 
				}
			}
		} public ReferenceByIdValue<Organisation> v_Organisation { get; }
		 

		public bool? AuchInaktiveAnzeigen 
		{ 
			get { return this.v_AuchInaktiveAnzeigen._Value; } 
			set { this.v_AuchInaktiveAnzeigen._Value = value; }
		} public BooleanValue v_AuchInaktiveAnzeigen { get; }
		 
		

		
		public string Anzeige 
		{ 
			get 
			{ 
					// The value is cached after the first read, but a null from GetAnzeige is not
					// kept, so GetAnzeige runs again on every read until it returns text.
					// RefreshDynamicValues clears the cache.
					if (this.anzeige != null) 
					{
						return this.anzeige; 
					}
		 			
					this.anzeige = this.GetAnzeige();
					return this.anzeige;
		 			
		 	} 
		} protected string anzeige; 

			
		public IList<Lösung> Lösungen 
		{ 
			get 
			{ 
					// The list is cached through ??. A null from GetLösungen is recomputed on the
					// next read, while an empty list is kept.
					return this.lösungen 
		 					?? (this.lösungen = this.GetLösungen());
		 	} 
		} protected IList<Lösung> lösungen; 
		

		/// <summary>
		/// The selection is held in a carrier like the persisted references, but it is absent from
		/// ColumnNames, IsAmended and the database mapping, and ResetTransientValues sets it to
		/// null. It therefore lives only in memory, XML and data objects.
		/// </summary>
		public Lösung SelektierteLösung 
		{ 
			get { return this.v_SelektierteLösung._Value; } 
			set 
			{ 
				if (!object.Equals(this.v_SelektierteLösung._Value, value)) 
				{
					this.v_SelektierteLösung._Value = value; 
				}
			}
		} public ReferenceByIdValue<Lösung> v_SelektierteLösung { get; }
		 
		

		
		public bool? ModellerStartenMöglich 
		{ 
			get 
			{ 
					// A null from GetModellerStartenMöglich leaves HasValue false, so the getter
					// is re-evaluated on every read until it yields true or false.
					if (this.modellerStartenMöglich.HasValue) 
					{
						return this.modellerStartenMöglich; 
					}
		 			
					this.modellerStartenMöglich = this.GetModellerStartenMöglich();
					return this.modellerStartenMöglich;
		 			
		 	} 
		} protected bool? modellerStartenMöglich; 

			
		public bool? EntwicklungslösungÖffnenMöglich 
		{ 
			get 
			{ 
					// Same caching rule as ModellerStartenMöglich: a null result is never cached.
					if (this.entwicklungslösungÖffnenMöglich.HasValue) 
					{
						return this.entwicklungslösungÖffnenMöglich; 
					}
		 			
					this.entwicklungslösungÖffnenMöglich = this.GetEntwicklungslösungÖffnenMöglich();
					return this.entwicklungslösungÖffnenMöglich;
		 			
		 	} 
		} protected bool? entwicklungslösungÖffnenMöglich; 
		
		#endregion
   	
    
   		#region "Service Methods"
    	
  		/// <summary>
   		/// Triggert den Service "Modeller starten".
   		/// </summary>
   		public abstract string ModellerStarten(IObjectAdministration admin);

  		/// <summary>
   		/// Triggert den Service "Entwicklungslösung öffnen".
   		/// </summary>
   		public abstract string EntwicklungslösungÖffnen(IObjectAdministration admin);

  		/// <summary>
   		/// Triggert den Service "Persönliche Einstellungen sicherstellen".
   		/// </summary>
   		public abstract string PersönlicheEinstellungenSicherstellen(IObjectAdministration admin);

  		/// <summary>
   		/// Triggert den Service "Projekt aktualisieren".
   		/// </summary>
   		public abstract string ProjektAktualisieren(IObjectAdministration admin);

  		/// <summary>
   		/// Triggert den Service "Alle Projekte aktualisieren".
   		/// </summary>
   		public abstract string AlleProjekteAktualisieren(IObjectAdministration admin);

  		/// <summary>
   		/// Triggert den Service "Lösung öffnen".
   		/// </summary>
   		public virtual string LösungÖffnen(IObjectAdministration admin)
   		{
            // These three services each pass the collection name "Lösungen" to the admin and
            // return null. AddObjectFor maps the same name to new Lösung objects.
            admin.ActivateSelectedRow("Lösungen");
   			return null;
   		}

  		/// <summary>
   		/// Triggert den Service "Lösung anlegen".
   		/// </summary>
   		public virtual string LösungAnlegen(IObjectAdministration admin)
   		{
            admin.AddRow("Lösungen", true);
   			return null;
   		}

  		/// <summary>
   		/// Triggert den Service "Lösung löschen".
   		/// </summary>
   		public virtual string LösungLöschen(IObjectAdministration admin)
   		{
            admin.DeleteSelectedRow("Lösungen");
   			return null;
   		}

 		#endregion
 		
   		#region "Enterprise benötigt"
    
    	/// <summary>
    	/// Adds a new Blank object for the XML element having this name and returns the Abstract.Object that represents this element.
    	/// </summary>
 		public override Object AddObjectFor(string attributeName)
		{
			// Only the "Lösungen" element creates a child, a fresh Lösung; any other name yields
			// null.
			if (attributeName == "Lösungen") return NewObject<Lösung>();

			return null;
		}
 		#endregion
		
   		#region "Für Admin-Client benötigt"
    	
    
    		
			/// <summary>
			/// Returns the anzeige: Anzeige <p />
			/// "Wes<u>entlich</u>e Information, die <u>einem Entwickler beim Öffnen</u> der Entwicklungslösung <u>als Einstiegspunkt dienen</u> kann." 
			/// </summary>
 			/// <returns></returns>
    		public abstract string GetAnzeige();
			
			/// <summary>
			/// Returns the lösungen: Lösungen <p />
			/// "Verfügbare Lösungen" 
			/// </summary>
 			/// <returns></returns>
    		public abstract IList<Lösung> GetLösungen();

			/// <summary>
			/// Returns the modellerStartenMöglich: ModellerStartenMöglich <p />
			/// "Gibt an ob das Starten des Modellers möglich ist." 
			/// </summary>
 			/// <returns></returns>
    		public abstract bool? GetModellerStartenMöglich();

			/// <summary>
			/// Returns the entwicklungslösungÖffnenMöglich: EntwicklungslösungÖffnenMöglich <p />
			/// "Gibt an ob das Öffnen der Entwicklungslösung möglich ist." 
			/// </summary>
 			/// <returns></returns>
    		public abstract bool? GetEntwicklungslösungÖffnenMöglich();

    		
   		#endregion
   		
   		
 		#region "Callbacks"
		
		public override void OnAmended()
		{
			base.OnAmended();
		}

	
		/// <summary>
		/// Stops at the first amended source, checked in this order: base state, Owner,
		/// Suchbegriff, Organisation, AuchInaktiveAnzeigen. SelektierteLösung is not checked, so
		/// changing only the selection does not count as an amendment.
		/// </summary>
		public override bool IsAmended()
		{	if (base.IsAmended()) 
			{
				return true;
			}

			if (this.v_Owner.IsAmended())
			{
				return true;
			}

			if (this.v_Suchbegriff.IsAmended())
			{
				return true;
			}

			if (this.v_Organisation.IsAmended())
			{
				return true;
			}

			if (this.v_AuchInaktiveAnzeigen.IsAmended())
			{
				return true;
			}

			return false;
		}
		
		/// <summary>
		/// Unlike IsAmended, this also reinitialises the SelektierteLösung carrier.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			this.v_Owner.Reinit();

			this.v_Suchbegriff.Reinit();

			this.v_Organisation.Reinit();

			this.v_AuchInaktiveAnzeigen.Reinit();

			this.v_SelektierteLösung.Reinit();

		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
					
			// This goes through the setter, so nothing is written when the selection is already
			// null.
			this.SelektierteLösung = null;
		}

	   	protected override void WriteSingleValueCompositions()
    	{
    		base.WriteSingleValueCompositions();
		}

   		protected override void DeleteCompositions()
    	{
    		base.DeleteCompositions();
						
		}
		
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();

			
			// Dropping the four caches makes the next read of Anzeige, Lösungen,
			// ModellerStartenMöglich or EntwicklungslösungÖffnenMöglich call its abstract getter
			// again.
			this.anzeige = null;
			this.lösungen = null;
			this.modellerStartenMöglich = null;
			this.entwicklungslösungÖffnenMöglich = null;
		}

		#endregion

		#region "Datenbank Mapping"

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			// Only keys present in the dictionary are applied. A missing key keeps the carrier's
			// current value, while a present key whose value is null is still passed to
			// AssignValueQuietly.
			if (value.ContainsKey("Owner"))
			{
				this.v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			}
			
			if (value.ContainsKey("Suchbegriff"))
			{
				this.v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
			}
			
			if (value.ContainsKey("Organisation"))
			{
				this.v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
			}
			
			if (value.ContainsKey("AuchInaktiveAnzeigen"))
			{
				this.v_AuchInaktiveAnzeigen.AssignValueQuietly(value["AuchInaktiveAnzeigen"], "AuchInaktiveAnzeigen");
			}
			
		}

  		/// <summary>
  		/// These four names must match the parameters added in AddUpdateCommandParameters and the
  		/// entries of ColumnNames.
  		/// </summary>
  		protected override void AddUpdateAssignments(List<string> assignments)
    	{
      		base.AddUpdateAssignments(assignments);

					this.AddUpdateAssignment(assignments, "Owner");

					this.AddUpdateAssignment(assignments, "Suchbegriff");

					this.AddUpdateAssignment(assignments, "Organisation");

					this.AddUpdateAssignment(assignments, "AuchInaktiveAnzeigen");
	    }
		
    	protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    	{
      		base.AddUpdateCommandParameters(parameters);
			// Reference columns are bound with the carrier's Id, whereas XML and the data objects
			// identify referenced objects by Loid.
			this.AddDbParameter(parameters, "Owner", this.v_Owner.Id);

			this.AddDbParameter(parameters, "Suchbegriff", this.Suchbegriff);

			this.AddDbParameter(parameters, "Organisation", this.v_Organisation.Id);

			this.AddDbParameter(parameters, "AuchInaktiveAnzeigen", this.AuchInaktiveAnzeigen);
        }
        
        #endregion

		#region "Xml Methoden"
		
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			// Quiet mode is stopped in finally, so a FormatException from new Guid or bool.Parse
			// does not leave the object quiet. Elements handled before the failure keep their new
			// values.
			this.StartQuietMode();
			try
			{
				foreach (XmlNode attribute in node.ChildNodes)
				{
					// Elements with names the switch does not list fall through and are ignored.
					// This includes the computed elements WriteXml emits, such as Anzeige and
					// Lösungen, so they never flow back in.
					string value = attribute.InnerText;
					string loidOfValue = attribute.Attributes?["Loid"]?.Value;

					switch (attribute.Name)
					{
						case "Loid":
							// An empty Loid element is skipped. A non-empty one replaces Loid and
							// calls UpdateObjectInDatabase at once, before the elements that
							// follow it in document order are applied.
							if (!String.IsNullOrEmpty(value))
							{
								this.Loid = new Guid?(new Guid(value));
								this.UpdateObjectInDatabase();
							}
							break;

						// Owner is resolved only through the Loid attribute. Without that
						// attribute the owner becomes null, whatever the element text says.
						case "Owner": this.Owner = (string.IsNullOrEmpty(loidOfValue)) ? null : ObjectByValue<User>("Loid", (Guid?)new Guid(loidOfValue)); break;

						case "Suchbegriff": this.Suchbegriff = (String.IsNullOrEmpty(value)) ? null : value; break;

						// The text fallback runs only when a Loid attribute is present but no
						// object matches it. For example, a Loid attribute with text "Vertrieb"
						// first looks up by Loid, then by Anzeige equal to "Vertrieb". With no
						// attribute the result is null.
						case "Organisation": this.Organisation = (string.IsNullOrEmpty(loidOfValue)) ? null : ObjectByValue<Organisation>("Loid", (Guid?)new Guid(loidOfValue)) 
                              ?? ObjectByValue<Organisation>("Anzeige", value); break;

						// bool.Parse accepts "true" or "false" in any letter case and throws on
						// anything else; empty text gives null.
						case "AuchInaktiveAnzeigen": this.AuchInaktiveAnzeigen = (String.IsNullOrEmpty(value)) ? (bool?)null : bool.Parse(value); break;

						// Same pattern as Organisation, but the fallback looks up the solution by
						// VollständigerName.
						case "SelektierteLösung": this.SelektierteLösung = (string.IsNullOrEmpty(loidOfValue)) ? null : ObjectByValue<Lösung>("Loid", (Guid?)new Guid(loidOfValue)) 
                              ?? ObjectByValue<Lösung>("VollständigerName", value); break;
					}
				}
			}
			finally
			{
				this.StopQuietMode();
			}
		}


		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			// Reading Anzeige, Lösungen and the two flags below calls their abstract getters when
			// nothing is cached, so writing XML can trigger that computation.
			writer.WriteElement("Owner", this.Owner);

			writer.WriteElement("Suchbegriff", this.Suchbegriff);

			writer.WriteElement("Organisation", this.Organisation);

			writer.WriteElement("AuchInaktiveAnzeigen", this.AuchInaktiveAnzeigen);

			writer.WriteElement("Anzeige", this.Anzeige);

			// The list is copied into an array; a null list stays null.
			writer.WriteElement("Lösungen", this.Lösungen?.Select(x => x)?.ToArray());

			writer.WriteElement("SelektierteLösung", this.SelektierteLösung);

			writer.WriteElement("ModellerStartenMöglich", this.ModellerStartenMöglich);

			writer.WriteElement("EntwicklungslösungÖffnenMöglich", this.EntwicklungslösungÖffnenMöglich);

		}
		#endregion
		

		#region "Mehrfachpersistenz"

		/// <summary>
		/// Matches ToDataObject except that Lösungen is left unset. References are reduced to their
		/// Loid, so a referenced object whose Loid is null comes through as null.
		/// </summary>
		public DataObjects.VerwaltungVonLösungen ToLightWeightDataObject()
		{
			return new DataObjects.VerwaltungVonLösungen
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
							Owner = this.Owner?.Loid,
							Suchbegriff = this.Suchbegriff,
							Organisation = this.Organisation?.Loid,
							AuchInaktiveAnzeigen = this.AuchInaktiveAnzeigen,
							Anzeige = this.Anzeige,
							SelektierteLösung = this.SelektierteLösung?.Loid,
							ModellerStartenMöglich = this.ModellerStartenMöglich,
							EntwicklungslösungÖffnenMöglich = this.EntwicklungslösungÖffnenMöglich,
			};
		}

				
		/// <summary>
		/// Lösungen becomes a list of Loids, skipping solutions without one. For example, three
		/// solutions of which one lacks a Loid give a two-element list.
		/// </summary>
		public DataObjects.VerwaltungVonLösungen ToDataObject()
		{
			return new DataObjects.VerwaltungVonLösungen
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
							Owner = this.Owner?.Loid,
							Suchbegriff = this.Suchbegriff,
							Organisation = this.Organisation?.Loid,
							AuchInaktiveAnzeigen = this.AuchInaktiveAnzeigen,
							Anzeige = this.Anzeige,
								Lösungen = this.Lösungen?.Where(x => x.Loid.HasValue)?.Select(x => x.Loid.Value)?.ToList(),
							SelektierteLösung = this.SelektierteLösung?.Loid,
							ModellerStartenMöglich = this.ModellerStartenMöglich,
							EntwicklungslösungÖffnenMöglich = this.EntwicklungslösungÖffnenMöglich,
			};
		}
		
		/// <summary>
		/// Id and SortKey are not taken over, and Anzeige, Lösungen and the two flags are ignored.
		/// Each reference is resolved through ObjectByLoid, and the setters run outside quiet mode.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.VerwaltungVonLösungen from)
		{
			this.Loid = from.Loid;
			this.CreatedOn = from.CreatedOn;
			this.UpdatedOn = from.UpdatedOn;
						this.Owner = Object.ObjectByLoid<User>(from.Owner);
						this.Suchbegriff = from.Suchbegriff;
						this.Organisation = Object.ObjectByLoid<Organisation>(from.Organisation);
						this.AuchInaktiveAnzeigen = from.AuchInaktiveAnzeigen;
						this.SelektierteLösung = Object.ObjectByLoid<Lösung>(from.SelektierteLösung);
		}
		#endregion

		#region "Hilfe Methoden"

		/// <summary>
		/// A constant 1, in line with the empty CompositionPropertyNames.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			return 1;
		}

		public virtual void DeepCopyFrom(VerwaltungVonLösungen source, ProgressObserver progressObserver = null)
		{
			// The progress step is counted before copying. A null source writes null into every
			// property set in the try block below.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			this.StartQuietMode();
			try
			{
				this.Owner = source?.Owner;
				this.Suchbegriff = source?.Suchbegriff;
				this.Organisation = source?.Organisation;
				this.AuchInaktiveAnzeigen = source?.AuchInaktiveAnzeigen;
				
				this.SelektierteLösung = source?.SelektierteLösung;
			}
			finally
			{
				this.StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			// The start time is taken before base.DeepLoad, so the logged duration includes the
			// base load. The log call sits in finally and so also runs when loading throws.
			var start = DateTime.Now;
			base.DeepLoad();
			this.StartQuietMode();
			try
			{
							
				if (this.Id.HasValue)
				{
				}
			
				if (this.Loid.HasValue)
				{
				}
			
				if (this.CreatedOn.HasValue)
				{
				}
			
				if (this.UpdatedOn.HasValue)
				{
				}
			
				if (this.SortKey.HasValue)
				{
				}
			
				User tempOwner = this.Owner;
				
				string tempSuchbegriff = this.Suchbegriff;
				
				Organisation tempOrganisation = this.Organisation;
				
				bool? tempAuchInaktiveAnzeigen = this.AuchInaktiveAnzeigen;
				if (tempAuchInaktiveAnzeigen.HasValue)
				{
				}
			
				Lösung tempSelektierteLösung = this.SelektierteLösung;
			}
			finally
			{
				this.StopQuietMode();
				Log.LogDuration(MethodBase.GetCurrentMethod(), start, $"{this.ToString()}");
			}
		}

		public override string EntityName => "Verwaltung von Lösungen";
			
		#endregion

		#region "Static"
		
		public static readonly string TableName = "VerwaltungVonLösungen";
		
		/// <summary>
		/// SelektierteLösung is absent from both lists because it is never persisted. ColumnNames
		/// feeds GetColumnNamesAsString and so the select list of the SQL-based AllObjects.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "Organisation", "AuchInaktiveAnzeigen" };

		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "Organisation", "AuchInaktiveAnzeigen" };
		
		public static readonly string[] CompositionPropertyNames = { };
	
		public static readonly string IdentifyingAttributeName = "";
				
		public static string GetColumnNamesAsString(string prefix)
		{
			// For prefix "x", each name becomes "x.[Id]", "x.[Loid]" and so on, joined by
			// ToCommaSeparatedString.
			return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
		}
		
		public static VerwaltungVonLösungen NewObject() => Object.NewObject<VerwaltungVonLösungen>();

		
    	public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
	    {
	      // A target that is not an Object yields a null id, which selects the int? overload of
	      // ObjectsByValue. Objects without an Id are skipped. Each key is the object's ToString
	      // plus its technical Id text, and ToDictionary throws if two objects produce the same
	      // key.
	      var inverseId = (inverseAttributeTarget as Object)?.Id;
	      return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}
		
		public static IList<VerwaltungVonLösungen> AllObjects(DatabaseSettings settings = null) => AllObjects<VerwaltungVonLösungen>(settings);

		/// <summary>
		/// Returns at most ten rows, ordered by UpdatedOn and then Id. The "1=1" lets later
		/// fragments be appended after it, and additionalJoins and additionalConditions are
		/// inserted into the SQL text verbatim.
		/// </summary>
		public static IList<VerwaltungVonLösungen> AllObjects(string additionalJoins,
															   string additionalConditions,
															   DateTime? knownUpTo,
															   int? knownUpToId) => ObjectsUsingSql($@"select top 10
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
    x.Id asc");

		public static VerwaltungVonLösungen ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<VerwaltungVonLösungen>(id, settings);

		public static VerwaltungVonLösungen ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<VerwaltungVonLösungen>(loid, settings);

		public static VerwaltungVonLösungen OwnObject() => OwnObject<VerwaltungVonLösungen>(null);
		
		public static IList<VerwaltungVonLösungen> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<VerwaltungVonLösungen>(columnName, value);

		public static IList<VerwaltungVonLösungen> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<VerwaltungVonLösungen>(columnName, value);
		
		public static IList<VerwaltungVonLösungen> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<VerwaltungVonLösungen>(columnName, value);

		public static IList<VerwaltungVonLösungen> ObjectsByValue(string columnName, int? value) => ObjectsByValue<VerwaltungVonLösungen>(columnName, value);

		public static IList<VerwaltungVonLösungen> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<VerwaltungVonLösungen>(columnName, value);

		public static IList<VerwaltungVonLösungen> ObjectsByValue(string columnName, string value) => ObjectsByValue<VerwaltungVonLösungen>(columnName, value);

		public static IList<VerwaltungVonLösungen> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<VerwaltungVonLösungen>(sql, settings); 

		/// <summary>
		/// A value that is not a string becomes null through the as cast before it reaches
		/// LikeCondition.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(VerwaltungVonLösungen), new LikeCondition(columnName, value as string));		

		public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(VerwaltungVonLösungen), new EqualCondition(new EqualColumn(columnName), value));		
		
		public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(VerwaltungVonLösungen), condition, (OrderByColumn)null);	
		
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(VerwaltungVonLösungen), condition, orderByColumns);	
		
		/// <summary>
		/// A single order column is wrapped in a one-element array; a null column stays null.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(VerwaltungVonLösungen), condition, orderByColumns == null ? null : new[] {orderByColumns}, name);		
		
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(VerwaltungVonLösungen), condition, orderByColumns);		
		
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(VerwaltungVonLösungen), condition, orderByColumns, tableNameInSql);
	
		#endregion
   	
	}
}
