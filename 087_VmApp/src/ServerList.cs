using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VmApp
{
    /// <summary>
    /// The servers of the settings dialog, one row each: the name (renamed in place, with its
    /// connectivity state), the user name, and move up/down/remove buttons. Names are unique,
    /// compared case-insensitively.
    /// </summary>
    public class ServerList : UserControl
    {
        private readonly StackPanel _rows = new StackPanel();
        private readonly List<ServerData> _servers = new List<ServerData>();

        public ServerList()
        {
            Content = _rows;
        }

        public IEnumerable<string> ServerNames
        {
            get { return _servers.Select(x => x.ServerName).ToList(); }
        }

        public string GetUsernameForServerName(string name)
        {
            return Find(name).Username;
        }

        public string GetPasswordForServerName(string name)
        {
            return Find(name).Password;
        }

        /// <summary>
        /// A name already in the list keeps its row and takes the new credentials. Either way a
        /// connectivity test starts for the changed entry.
        /// </summary>
        public void AddServer(string name, string username, string password)
        {
            var data = Find(name);
            if (data != null)
            {
                data.Username = username;
                data.Password = password;
                return;
            }

            data = new ServerData();
            data.BeginInit();
            data.ServerName = name;
            data.Username = username;
            data.Password = password;
            data.EndInit();
            _servers.Add(data);
            Rebuild();
        }

        private ServerData Find(string name)
        {
            return _servers.FirstOrDefault(x => string.Equals(x.ServerName, name, StringComparison.InvariantCultureIgnoreCase));
        }

        private void Rebuild()
        {
            _rows.Children.Clear();
            for (int i = 0; i < _servers.Count; i++)
            {
                var index = i;
                var data = _servers[i];

                var cell = new ServerNameCell();
                cell.SetBinding(ServerNameCell.ServerNameProperty, new Binding("ServerName") { Source = data, Mode = BindingMode.TwoWay });
                cell.SetBinding(ServerNameCell.ShowSpinnerProperty, new Binding("HasOutstandingTest") { Source = data });
                cell.SetBinding(ServerNameCell.ConnectivityFailMessageProperty, new Binding("TestFailMessage") { Source = data });
                cell.PreviewNameChanged += (o, e) =>
                {
                    var other = Find(cell.PendingServerName);
                    if (cell.PendingServerName.Length == 0 || (other != null && other != data))
                    {
                        cell.RenameCancelReason = cell.PendingServerName.Length == 0 ? "The server name cannot be empty." : "This server is already in the list.";
                        e.Handled = true;
                    }
                };

                var user = new TextBlock { Margin = new Thickness(8, 0, 8, 0), VerticalAlignment = VerticalAlignment.Center };
                user.SetBinding(TextBlock.TextProperty, new Binding("Username") { Source = data });

                var buttons = new ServerMoveDelete { AllowMoveUp = i > 0, AllowMoveDown = i < _servers.Count - 1 };
                buttons.MoveUpClick += (o, e) => Swap(index - 1, index);
                buttons.MoveDownClick += (o, e) => Swap(index, index + 1);
                buttons.RemoveClick += (o, e) => { _servers.RemoveAt(index); Rebuild(); };

                DockPanel.SetDock(buttons, Dock.Right);
                _rows.Children.Add(new DockPanel { Margin = new Thickness(0, 2, 0, 2), Children = { buttons, cell, user } });
            }
        }

        private void Swap(int upper, int lower)
        {
            var data = _servers[upper];
            _servers[upper] = _servers[lower];
            _servers[lower] = data;
            Rebuild();
        }
    }
}
