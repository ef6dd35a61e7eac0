using SYTAREX.UI.Graphite;
using SYTAREX.UI.Properties;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace SYTAREX.UI.Misc
{
    /// <summary>
    /// Clears the inherited image list first, so "Assembly" is its only entry.
    /// </summary>
    public class AssemblyBrowser : GraphiteTree
    {
        public AssemblyBrowser()
        {
            ShowRootLines = false;
            ImageList.Images.Clear();
            ImageList.Images.Add("Assembly", Resources.Assembly);
        }

        /// <summary>
        /// Rebuilds the whole tree from one assembly: a root node named after it, then one child
        /// per type. Every call replaces the previous contents.
        /// </summary>
        public void LoadAssembly(Assembly assembly)
        {
            try
            {
                // Cleared before anything can throw, so if GetTypes or a member lookup fails, the
                // tree keeps the partly built root plus a node showing the exception message.
                Nodes.Clear();

                TreeImageNode node = new TreeImageNode(assembly.GetName().Name, Resources.Assembly);
                Nodes.Add(node);

                TreeImageNode child;
                // Draw all the interfaces first
                foreach (Type type in assembly.GetTypes())
                {
                    if (type.IsInterface)
                    {
                        child = new TreeImageNode(type.Name, Resources.Interface);
                        node.Nodes.Add(child);

                        // Properties are added before methods, so each type node lists its
                        // properties first.
                        AddProperties(type, child);
                        AddMethods(type, child);
                    }
                }
                // Now draw the classes
                foreach (Type type in assembly.GetTypes())
                {
                    // Structs and enums are neither interfaces nor classes, so neither pass lists
                    // them.
                    if (type.IsClass)
                    {
                        child = new TreeImageNode(type.Name, Resources.Class);
                        node.Nodes.Add(child);

                        AddProperties(type, child);
                        AddMethods(type, child);
                    }
                }
                node.Expand();
            }
            catch (Exception ex)
            {
                // If you see this, something is very wrong.
                Nodes.Add(new TreeImageNode(ex.Message, Resources.stop));
            }
        }

        // Adds all the methods for a given type to the supplied parent
        // TreeNode. This method only grabs the public methods declared by
        // the type... Cannot be overridden or overloaded and does not ignore
        // any virtual methods declared for interfaces
        private void AddMethods(Type type, TreeNode parent)
        {
            List<string> methodnames = new List<string>();
            MethodInfo[] methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            foreach (MethodInfo method in methods)
            {
                // Property accessors appear as get_ and set_ methods; skipping them keeps each
                // property listed only once, as a property.
                if (!method.Name.StartsWith("set_") && !method.Name.StartsWith("get_"))
                {
                    // Overloads share a name, so each method name is listed once, in the order it
                    // is first met.
                    if (!methodnames.Contains(method.Name))
                        methodnames.Add(method.Name);
                }
            }
            foreach (string methodname in methodnames)
            {
                TreeImageNode node = new TreeImageNode(methodname, Resources.Method);
                parent.Nodes.Add(node);
            }
            // Expands each type node as it is filled, so all members show once the root expands.
            parent.Expand();
        }

        // Adds all the properties for a given type to the supplied parent
        // TreeNode. This method only grabs the public properties declared by
        // the type... Cannot be overridden or overloaded and does not ignore
        // any virtual properties declared for interfaces
        private void AddProperties(Type type, TreeNode parent)
        {
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            foreach (PropertyInfo property in properties)
            {
                TreeImageNode node = new TreeImageNode(property.Name, Resources.Property);
                parent.Nodes.Add(node);
            }
        }
    }
}
