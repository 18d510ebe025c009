/*
 * Stand-in for the administration console that loads the add-in page, a host program that is not
 * rebuilt. It does the console's part and no more: it loads ObdaTra.dll from its own folder, creates
 * the page and shows its name and description, the list with the columns' headers, the bound values
 * and each row's icon, the groups of the chosen grouping (at first the default one) with their icons,
 * the details of the selected row, and one button a task. It polls the list at start, at the
 * provider's interval and whenever the provider asks for a refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.EssentialBusinessServer.Console.ObjectModel;

namespace ConsoleStandIn
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Assembly addin = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObdaTra.dll"));
            Page page = (Page)Activator.CreateInstance(addin.GetType("ObdaTra.AddinPage"), Environment.MachineName);

            Form window = new Form { Text = page.Name, Size = new Size(900, 640) };
            PageContent content = page.Content;
            Type businessType = content.GetType().GetGenericArguments()[0];
            PageView view = (PageView)Activator.CreateInstance(typeof(PageView<>).MakeGenericType(businessType), content);
            view.Dock = DockStyle.Fill;
            window.Controls.Add(view);
            window.Controls.Add(new Label { Text = page.Description, Dock = DockStyle.Top, Height = 24, Name = "Description" });
            window.Shown += (s, e) => view.Poll();
            Application.Run(window);
        }
    }

    abstract class PageView : Panel
    {
        public abstract void Poll();
    }

    class PageView<T> : PageView
    {
        private readonly PageContent<T> content;
        private readonly ListView list = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Dock = DockStyle.Fill, Name = "List" };
        private readonly TreeView groups = new TreeView { Dock = DockStyle.Left, Width = 260, Name = "Groups" };
        private readonly TextBox details = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Bottom, Height = 220, Name = "Details" };
        private readonly Timer timer = new Timer();
        private readonly ComboBox groupingPicker = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", Width = 200, Name = "Grouping" };

        public PageView(PageContent<T> content)
        {
            this.content = content;
            list.SmallImageList = new ImageList();
            groups.ImageList = new ImageList();
            foreach (ListColumn<T> column in content.Columns)
            {
                list.Columns.Add(column.Header, 260);
            }
            list.SelectedIndexChanged += (s, e) => ShowDetails();

            FlowLayoutPanel tasks = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36, Name = "Tasks" };
            foreach (SyncUiTask task in content.Tasks)
            {
                SyncUiTask run = task;
                Button button = new Button { Text = run.Name, AutoSize = true };
                button.Click += (s, e) => run.Action();
                tasks.Controls.Add(button);
            }
            foreach (ListGrouping<T> grouping in content.Groupings)
            {
                groupingPicker.Items.Add(grouping);
            }
            groupingPicker.SelectedItem = content.Groupings.DefaultGrouping;
            groupingPicker.SelectedIndexChanged += (s, e) => Poll();
            tasks.Controls.Add(groupingPicker);

            Controls.Add(list);
            Controls.Add(groups);
            Controls.Add(details);
            Controls.Add(tasks);

            timer.Interval = (int)Math.Min(int.MaxValue, content.Provider.PollingInterval.TotalMilliseconds);
            timer.Tick += (s, e) => Poll();
            timer.Start();
            content.Provider.RefreshRequested += (s, e) => BeginInvoke((Action)Poll);
        }

        /// <summary>
        /// Replaces the rows with the provider's current objects.
        /// </summary>
        public override void Poll()
        {
            List<T> rows = content.Provider.Poll().ToList();
            list.BeginUpdate();
            list.Items.Clear();
            list.Groups.Clear();
            list.SmallImageList.Images.Clear();
            groups.Nodes.Clear();
            groups.ImageList.Images.Clear();

            ListGrouping<T> grouping = (ListGrouping<T>)groupingPicker.SelectedItem;
            Dictionary<string, List<T>> members = new Dictionary<string, List<T>>();
            Dictionary<string, ListGroup<T>> listGroups = new Dictionary<string, ListGroup<T>>();
            foreach (T row in rows)
            {
                // Every column's icon comes first, since an icon provider may change the row.
                Icon[] icons = content.Columns.Select(c => c.IconProvider == null ? null : c.IconProvider(row)).ToArray();
                string[] values = content.Columns.Select(c => Value(row, c.PropertyName)).ToArray();
                ListViewItem item = new ListViewItem(values) { Tag = row };
                if (icons.Length > 0 && icons[0] != null)
                {
                    list.SmallImageList.Images.Add(icons[0]);
                    item.ImageIndex = list.SmallImageList.Images.Count - 1;
                }
                if (grouping != null)
                {
                    ListGroup<T> group = grouping.GroupProvider(row);
                    if (!members.ContainsKey(group.Name))
                    {
                        members[group.Name] = new List<T>();
                        listGroups[group.Name] = group;
                        list.Groups.Add(group.Name, group.Name);
                    }
                    members[group.Name].Add(row);
                    item.Group = list.Groups[group.Name];
                }
                list.Items.Add(item);
            }
            foreach (KeyValuePair<string, ListGroup<T>> group in listGroups)
            {
                TreeNode node = groups.Nodes.Add(group.Key + " (" + members[group.Key].Count + ")");
                if (group.Value.IconProvider != null)
                {
                    groups.ImageList.Images.Add(group.Value.IconProvider(new ReadOnlyCollection<T>(members[group.Key])));
                    node.ImageIndex = node.SelectedImageIndex = groups.ImageList.Images.Count - 1;
                }
            }
            list.EndUpdate();
            details.Text = "";
        }

        private static string Value(T row, string propertyName)
        {
            PropertyInfo property = typeof(T).GetProperty(propertyName);
            return property == null ? "" : Convert.ToString(property.GetValue(row, null));
        }

        private void ShowDetails()
        {
            if (list.SelectedItems.Count == 0)
            {
                return;
            }
            StringBuilder text = new StringBuilder();
            foreach (DetailColumn column in content.Details((T)list.SelectedItems[0].Tag))
            {
                foreach (DetailGroup group in column)
                {
                    text.AppendLine(group.Name);
                    foreach (KeyValuePair<string, string> line in group.Lines)
                    {
                        text.AppendLine("    " + line.Key + ": " + line.Value);
                    }
                }
                text.AppendLine();
            }
            details.Text = text.ToString();
        }
    }
}
