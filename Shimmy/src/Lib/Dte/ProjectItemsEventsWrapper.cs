/*
 * Presents several language-specific project-item event sources as one ProjectItemsEvents. The
 * constructor asks the host's Events object for each named source and keeps those it gets. Each
 * event accessor adds or removes the handler on every kept source, so one subscription hears adds,
 * removals and renames from all of them. A missing source is skipped, so the list may be empty,
 * and then subscribing does nothing.
 */
using System;
using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;

namespace Shimmy.Lib.Dte
{
    internal partial class ProjectItemsEventsWrapper :
        ProjectItemsEvents
    {
        private static readonly string[] _NamedEvents = new[]{ "VBProjectItemsEvents", "CSharpProjectItemsEvents", "WebSiteItemsEvents"};
        private readonly DTE2 _Application;
        private readonly List<ProjectItemsEvents> _ProjectItemsEventsList;

        public event _dispProjectItemsEvents_ItemAddedEventHandler ItemAdded
        {
            add 
            {
                foreach ( var events in _ProjectItemsEventsList )
                {
                    events.ItemAdded += value;
                }
            }

            remove 
            {
                foreach(var events in _ProjectItemsEventsList)
                {
                    events.ItemAdded -= value;
                }
            }
        }

        public event _dispProjectItemsEvents_ItemRemovedEventHandler ItemRemoved
        {
            add 
            {
                foreach ( var events in _ProjectItemsEventsList )
                {
                    events.ItemRemoved += value;
                }
            }

            remove 
            {
                foreach ( var events in _ProjectItemsEventsList )
                {
                    events.ItemRemoved -= value;
                }
            }
        }

        public event _dispProjectItemsEvents_ItemRenamedEventHandler ItemRenamed
        {
            add 
            {
                foreach ( var events in _ProjectItemsEventsList )
                {
                    events.ItemRenamed += value;
                }
            }

            remove 
            {
                foreach ( var events in _ProjectItemsEventsList )
                {
                    events.ItemRenamed -= value;
                }
            }
        }

        public ProjectItemsEventsWrapper(DTE2 application)
        {
            _Application = application;
            // This list must exist before AddEventSource runs, since that method appends to it.
            _ProjectItemsEventsList = new List<ProjectItemsEvents>();
            
            foreach (var name in _NamedEvents)
            {
                AddEventSource(name);
            }
        }

        private void AddEventSource(string name)
        {
            try
            {
                // GetObject may return null or throw for a name the host doesn't know; either way
                // that name is skipped and construction goes on.
                var events = _Application.Events.GetObject(name);
                if (events != null)
                {
                    // If the returned object is not a ProjectItemsEvents, the cast throws, and the
                    // catch below swallows that too.
                    _ProjectItemsEventsList.Add((ProjectItemsEvents)events);
                }
            }
            catch (Exception)
            { }
        }
    }
}
