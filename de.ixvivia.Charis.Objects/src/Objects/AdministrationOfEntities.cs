using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// Entity administration: lists the entities of the model, generates the source code from them
/// and exports and imports them as XML, one file per entity with the entity as root element.
/// </summary>
public class AdministrationOfEntities : AdministrationOfEntitiesBase, IAdministrationOfEntities
{
    /// <summary>
    /// Stamps the administration object, so views showing it see that the model changed.
    /// </summary>
    public static void TouchOwn(DatabaseSettings settings)
    {
        OwnObject<AdministrationOfEntities>(settings)?.Touch();
    }

    public override string GenerateSourceCode(IObjectAdministration admin)
    {
        return new CodeGenerator.CodeGenerator(admin).Generate();
    }

    public override string GenerateAndQuit(IObjectAdministration admin)
    {
        var result = GenerateSourceCode(admin);
        admin.Quit();
        return result;
    }

    public override string DeleteAllEntities(IObjectAdministration admin)
    {
        var entities = AllObjects<Entity>(DbSettings);
        admin.Await(worker =>
        {
            var number = 0;
            foreach (var entity in entities)
            {
                worker?.ReportProgress(number++.PercentageFrom(entities.Count), entity.ToString());
                entity.DeleteInDatabase();
            }
        });
        RefreshDynamicValues();
        return null;
    }

    /// <summary>
    /// Numbers the entities in the order of their names, starting with 1.
    /// </summary>
    public override string SortEntities(IObjectAdministration admin)
    {
        var number = 0;
        foreach (var entity in AllObjects<Entity>(DbSettings).OrderBy(x => x.Name, StringComparer.CurrentCultureIgnoreCase))
        {
            entity.SortKey = ++number;
            entity.WriteToDatabase();
        }

        RefreshDynamicValues();
        return null;
    }

    /// <summary>
    /// Nodes are the entities, edges their references. Administration and parameter entities are
    /// recognised by their technical names. Without ShowAllReferences only compositions are drawn.
    /// </summary>
    public override string ShowDiagram(IObjectAdministration admin, ParameterForEntityDiagram parameter)
    {
        if (Factories.ObjectAdministration == null) return "no diagram view available";
        var entities = AllObjects<Entity>(DbSettings)
            .Where(x => !string.IsNullOrEmpty(x.TechnicalName))
            .Where(x => parameter?.ShowAdministrationEntities == true || !isAdministrationEntity(x))
            .Where(x => parameter?.ShowParameterEntities == true || !isParameterEntity(x))
            .ToList();
        var edges = new List<StringPair>();
        foreach (var entity in entities)
        foreach (var attribute in entity.Attributes ?? new List<Attribute>())
        {
            var target = attribute.ReferencedEntity;
            if (attribute.IsReference != true || target == null || !entities.Contains(target)) continue;
            if (parameter?.ShowAllReferences != true && !attribute.IsComposition()) continue;
            if (parameter?.ShowSelfReferences != true && Equals(entity, target)) continue;
            edges.Add(new StringPair(entity.TechnicalName, target.TechnicalName));
        }

        var nodes = entities.Select(x => x.TechnicalName).ToList();
        if (parameter?.ShowNetworkOfTheSelectedEntityOnly == true && SelectedEntity?.TechnicalName != null)
        {
            var selected = SelectedEntity.TechnicalName;
            edges = edges.Where(x => x.Value1 == selected || x.Value2 == selected).ToList();
            nodes = nodes.Where(x => x == selected || edges.Any(e => e.Value1 == x || e.Value2 == x)).ToList();
        }

        Factories.ObjectAdministration.ShowDiagram("entities", nodes, edges,
            technicalName => OpenEntity(admin, entities.FirstOrDefault(x => x.TechnicalName == technicalName)));
        return null;
    }

    /// <summary>
    /// Writes every entity to the model folder as TechnicalName.xml.
    /// </summary>
    public override string ExportAsXml(IObjectAdministration admin)
    {
        var folder = SourceCodeSettings.ModelFolder;
        var count = 0;
        admin.Await(worker => count = ExportToFolder(folder, worker));
        return $"{count} entities exported to {folder}";
    }

    public override string ImportFromXml(IObjectAdministration admin, ParameterForFile parameter)
    {
        var file = parameter?.File;
        if (file == null) return "no file selected";
        var count = 0;
        admin.Await(worker => count = importFile(file.GetLocalCopySync()));
        RefreshDynamicValues();
        return $"{count} entities imported";
    }

    public override string PreloadEntities(IObjectAdministration admin)
    {
        admin.Await(worker =>
        {
            var entities = Entities ?? new List<Entity>();
            var number = 0;
            foreach (var entity in entities)
            {
                worker?.ReportProgress(number++.PercentageFrom(entities.Count), entity.ToString());
                entity.DeepLoad();
            }
        });
        return null;
    }

    /// <summary>
    /// Offers the model folder, the folder the export writes to, when no folder is chosen yet.
    /// </summary>
    public override bool ImportFromFolder_PrepareParameter(IObjectAdministration admin, ParameterForFolder parameter)
    {
        if (parameter == null) return false;
        if (string.IsNullOrWhiteSpace(parameter.Folder)) parameter.Folder = SourceCodeSettings.ModelFolder;
        return true;
    }

    public override string ImportFromFolder(IObjectAdministration admin, ParameterForFolder parameter)
    {
        var folder = parameter?.Folder;
        if (string.IsNullOrWhiteSpace(folder)) return "no folder selected";
        if (!Directory.Exists(folder)) return $"folder {folder} not found";
        admin.Await(worker => ImportFromFolder(folder, worker));
        return UserMessage;
    }

    /// <summary>
    /// Imports every XML file of the folder. References to entities of other files (referenced
    /// entities, inverse attributes) resolve only once those entities exist, so the files are read
    /// twice, and the lists the attributes cached during the first pass are cleared before the second.
    /// </summary>
    public void ImportFromFolder(string folderPath, BackgroundWorker worker = null)
    {
        var files = Directory.GetFiles(folderPath, "*.xml").OrderBy(x => x, StringComparer.OrdinalIgnoreCase).ToList();
        var number = 0;
        for (var pass = 0; pass < 2; pass++)
        {
            foreach (var file in files)
            {
                worker?.ReportProgress(number++.PercentageFrom(2 * files.Count), Path.GetFileName(file));
                importFile(file);
            }

            foreach (var entity in AllObjects<Entity>(DbSettings))
            foreach (var attribute in entity.Attributes ?? new List<Attribute>())
                attribute.Refresh();
        }

        RefreshDynamicValues();
    }

    public int ExportToFolder(string folderPath, BackgroundWorker worker = null)
    {
        Directory.CreateDirectory(folderPath);
        var entities = AllObjects<Entity>(DbSettings).Where(x => !string.IsNullOrEmpty(x.TechnicalName)).ToList();
        var number = 0;
        var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
        foreach (var entity in entities)
        {
            worker?.ReportProgress(number++.PercentageFrom(entities.Count), entity.ToString());
            using var writer = XmlWriter.Create(Path.Combine(folderPath, entity.TechnicalName + ".xml"), settings);
            writer.WriteStartElement(nameof(Entity));
            entity.WriteXml(writer);
            writer.WriteEndElement();
        }

        return entities.Count;
    }

    public override string GetUserMessage()
    {
        return Entities?.Count.ToDisplayStringEn();
    }

    /// <summary>
    /// All entities in SortKey order; a search string keeps those whose name or technical name
    /// contains it.
    /// </summary>
    public override IList<Entity> GetEntities()
    {
        return ObjectsUsingSql<Entity>(BuildSelectStatement(typeof(Entity), new LikeCondition(new[] { "Name", "TechnicalName" }, SearchString)), DbSettings);
    }

    /// <summary>
    /// The entities with changes not yet written to the database.
    /// </summary>
    public override int? GetNumberOfDirtyObjects()
    {
        return Entities?.Count(x => x.IsAmended());
    }

    /// <summary>
    /// Each Entity root element updates the entity with its Loid, else the one with its technical
    /// name, else a new one.
    /// </summary>
    private int importFile(string path)
    {
        var document = new XmlDocument();
        document.Load(path);
        var count = 0;
        foreach (XmlNode node in document.ChildNodes)
        {
            if (node.Name != nameof(Entity)) continue;
            var loid = node.GetChildNodeValue("Loid");
            var technicalName = node.GetChildNodeValue("TechnicalName");
            var entity = (!string.IsNullOrEmpty(loid) ? ObjectByValue<Entity>("Loid", Guid.Parse(loid), DbSettings) : null)
                         ?? (!string.IsNullOrEmpty(technicalName) ? ObjectByValue<Entity>("TechnicalName", technicalName, DbSettings) : null)
                         ?? NewObject<Entity>(DbSettings);
            entity.UpdateFromXml(node);
            entity.WriteToDatabase(true);
            count++;
        }

        return count;
    }

    private static bool isAdministrationEntity(Entity entity)
    {
        return entity.TechnicalName.StartsWith("AdministrationOf") || entity.TechnicalName.StartsWith("VerwaltungVon");
    }

    private static bool isParameterEntity(Entity entity)
    {
        return entity.TechnicalName.StartsWith("ParameterFor") || entity.TechnicalName.StartsWith("ParameterFür");
    }
}
