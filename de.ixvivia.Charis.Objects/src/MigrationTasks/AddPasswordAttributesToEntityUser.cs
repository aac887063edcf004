/*
 * Migration task whose Run method reads DatabaseSettings.UserIsCore into a local variable and
 * makes no other call. Running it writes nothing, whatever the flag's value.
 */
using System;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Objects;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using AttributeType = de.ixvivia.Charis.Objects.Objects.AttributeType;
using WidgetType = de.ixvivia.Charis.Objects.Objects.WidgetType;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class AddPasswordAttributesToEntityUser : IMigrationTask
    {
        public void Run()
        {
            bool userIsCore = DatabaseSettings.UserIsCore;
        }
    }
}
