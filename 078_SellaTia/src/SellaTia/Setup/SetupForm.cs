/*
 * Edits the application settings in a .config file. The constructor loads the XML, rebuilds the
 * object from the framework/application element and shows it in a property grid. Save exports the
 * object, puts it in place of that element and saves the file. Run opens the form on the
 * executable's own config file.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using EPO.Framework.Objects;

namespace SellaTia.Setup
{
    /// <summary>
    /// The generic setup (/Setup) for applications without a setup of their own: shows the
    /// application configured in &lt;exe&gt;.config in a property grid and writes the changed
    /// values back to the framework/application element.
    /// </summary>
    public class SetupForm : Form
    {
        private readonly XmlDocument document = new XmlDocument();
        private readonly string configFile;
        private readonly object application;

        public SetupForm(string configFile)
        {
            this.configFile = configFile;
            document.Load(configFile);
            XmlElement element = (XmlElement)document.DocumentElement.SelectSingleNode("framework/application");
            application = XmlBuilder.BuildFromXml(typeof(object), element);

            Text = "Setup " + ShortTypeNameAttribute.GetShortOrLongNameFor(application.GetType());
            Width = 500;
            Height = 500;

            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.SelectedObject = application;

            Button save = new Button();
            save.Text = "Save";
            save.Dock = DockStyle.Bottom;
            // Only this button saves; closing the window any other way leaves the file as it was.
            save.Click += delegate { Save(); Close(); };

            // The grid is added before the button, so it is docked last and fills the space left
            // above the bottom-docked button.
            Controls.Add(grid);
            Controls.Add(save);
        }

        private void Save()
        {
            XmlDocument exported = new XmlDocument();
            exported.LoadXml(XmlExporter.ExportToXmlString("application", application));
            // The exported element belongs to another document and must be imported before it can
            // replace a node of this one.
            XmlElement element = (XmlElement)document.ImportNode(exported.DocumentElement, true);

            XmlNode old = document.DocumentElement.SelectSingleNode("framework/application");
            old.ParentNode.ReplaceChild(element, old);
            document.Save(configFile);
        }

        public static void Run()
        {
            System.Windows.Forms.Application.Run(new SetupForm(typeof(App).Assembly.Location + ".config"));
        }
    }
}
