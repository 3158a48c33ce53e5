// Stand-in for the host editor's add-in attributes (namespace PetriTool): the host reads the menu
// group and item names to put the add-in into its menu.
using System;

namespace PetriTool
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MenuItemNameAttribute : Attribute
    {
        public MenuItemNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class MenuGroupNameAttribute : Attribute
    {
        public MenuGroupNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddinAuthorAttribute : Attribute
    {
        public AddinAuthorAttribute(string author)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ToolVersionAttribute : Attribute
    {
        public ToolVersionAttribute(string version)
        {
        }
    }
}
