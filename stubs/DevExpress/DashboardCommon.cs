// Stand-in for DevExpress.DashboardCommon, which no registry here serves: only what the
// Daldelor Dashboard Viewer uses (see README.md).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace DevExpress.DashboardCommon
{
    /// <summary>A dashboard read from its XML: the title and each item's kind and name.</summary>
    public class Dashboard
    {
        public string Title { get; }
        public IList<string> Items { get; }

        internal Dashboard(XElement root)
        {
            Title = (string)root.Element("Title")?.Attribute("Text");
            Items = root.Elements("Items").Elements()
                .Select(item => item.Name.LocalName + ": " + (string)item.Attribute("Name")).ToList();
        }
    }

    public class DashboardConfigureDataConnectionEventArgs : EventArgs { }
    public delegate void DashboardConfigureDataConnectionEventHandler(object sender, DashboardConfigureDataConnectionEventArgs e);

    public class DashboardConnectionErrorEventArgs : CancelEventArgs { }
    public delegate void DashboardConnectionErrorEventHandler(object sender, DashboardConnectionErrorEventArgs e);
}
