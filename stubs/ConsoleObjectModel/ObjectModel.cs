/*
 * Stand-in for the object model of the administration console that loads the add-in page. The
 * console is a host program and is not rebuilt; these are just the types and members that the
 * add-in calls, plus the few public members through which a console shows a page: it holds what it
 * is given and calls what the console asks for.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Microsoft.EssentialBusinessServer.Console.ObjectModel
{
    /// <summary>
    /// A page of the console; its content is created once, when the console first asks for it.
    /// </summary>
    public abstract class Page
    {
        private PageContent content;

        protected Page(Guid id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }

        public Guid Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }

        public PageContent Content
        {
            get { return content ?? (content = CreateContent()); }
        }

        protected abstract PageContent CreateContent();
    }

    /// <summary>
    /// What a page shows: a list of business objects, its columns and groupings, the tasks and the
    /// details of the selected object.
    /// </summary>
    public abstract class PageContent
    {
        public static PageContent<T> Create<T>(PollingListProvider<T> provider, ListColumnCollection<T> columns,
            ListGroupingCollection<T> groupings, TaskCollection tasks, Converter<T, DetailColumnCollection> details)
        {
            return new PageContent<T>
            {
                Provider = provider, Columns = columns, Groupings = groupings, Tasks = tasks, Details = details
            };
        }
    }

    public class PageContent<T> : PageContent
    {
        public PollingListProvider<T> Provider { get; internal set; }
        public ListColumnCollection<T> Columns { get; internal set; }
        public ListGroupingCollection<T> Groupings { get; internal set; }
        public TaskCollection Tasks { get; internal set; }
        public Converter<T, DetailColumnCollection> Details { get; internal set; }
    }

    /// <summary>
    /// Provides the list's objects: the console polls it at its interval and whenever the
    /// provider asks for a refresh.
    /// </summary>
    public abstract class PollingListProvider<T>
    {
        protected PollingListProvider(TimeSpan pollingInterval, IEqualityComparer<T> comparer)
        {
            PollingInterval = pollingInterval;
            Comparer = comparer;
        }

        public TimeSpan PollingInterval { get; private set; }
        public IEqualityComparer<T> Comparer { get; private set; }

        /// <summary>
        /// Raised, on the caller's thread, when the provider asks the console to poll it again.
        /// </summary>
        public event EventHandler RefreshRequested;

        public ICollection<T> Poll()
        {
            return GetData();
        }

        public string DisplayName(T businessObj)
        {
            return GetObjectDisplayName(businessObj);
        }

        public string Id(T businessObj)
        {
            return GetObjectId(businessObj);
        }

        protected abstract ICollection<T> GetData();
        protected abstract string GetObjectDisplayName(T businessObj);
        protected abstract string GetObjectId(T businessObj);

        protected void RefreshData()
        {
            EventHandler handler = RefreshRequested;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    public class ListColumn<T>
    {
        public string Header { get; internal set; }
        public string PropertyName { get; internal set; }
        public bool IsRequired { get; set; }
        public Converter<T, Icon> IconProvider { get; set; }
    }

    public class ListColumnCollection<T> : Collection<ListColumn<T>>
    {
        public ListColumn<T> Add(string header, string propertyName)
        {
            ListColumn<T> column = new ListColumn<T> { Header = header, PropertyName = propertyName };
            Add(column);
            return column;
        }
    }

    public class ListGroup<T>
    {
        public ListGroup(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public Converter<ReadOnlyCollection<T>, Icon> IconProvider { get; set; }
    }

    public class ListGrouping<T>
    {
        public string Name { get; internal set; }
        public Converter<T, ListGroup<T>> GroupProvider { get; internal set; }
    }

    public class ListGroupingCollection<T> : Collection<ListGrouping<T>>
    {
        public ListGrouping<T> DefaultGrouping { get; set; }

        public ListGrouping<T> Add(string name, Converter<T, ListGroup<T>> groupProvider)
        {
            ListGrouping<T> grouping = new ListGrouping<T> { Name = name, GroupProvider = groupProvider };
            Add(grouping);
            return grouping;
        }
    }

    /// <summary>
    /// A task's work, run by the console on its UI thread.
    /// </summary>
    public delegate object SyncAction();

    public class SyncUiTask
    {
        public SyncUiTask(string name, SyncAction action)
        {
            Name = name;
            Action = action;
        }

        public string Name { get; private set; }
        public SyncAction Action { get; private set; }
    }

    public class TaskCollection : Collection<SyncUiTask>
    {
    }

    /// <summary>
    /// A titled group of name and value lines in the details pane.
    /// </summary>
    public class DetailGroup
    {
        private readonly List<KeyValuePair<string, string>> lines = new List<KeyValuePair<string, string>>();

        public DetailGroup(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IList<KeyValuePair<string, string>> Lines
        {
            get { return lines; }
        }

        public void Add(string name, string value)
        {
            lines.Add(new KeyValuePair<string, string>(name, value));
        }
    }

    public class DetailColumn : Collection<DetailGroup>
    {
    }

    public class DetailColumnCollection : Collection<DetailColumn>
    {
    }
}
