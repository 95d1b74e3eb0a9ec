// Stand-in for Microsoft Office's command bars (Microsoft.Office.Core) and stdole's picture, as Word
// hosts them: only the members the add-in calls. A button's Execute() raises its Click.
using System.Collections;
using System.Collections.Generic;

namespace stdole
{
    public interface IPictureDisp
    {
    }
}

namespace Microsoft.Office.Core
{
    public enum MsoBarPosition { msoBarLeft = 0, msoBarTop = 1, msoBarRight = 2, msoBarBottom = 3, msoBarFloating = 4 }
    public enum MsoControlType { msoControlButton = 1 }
    public enum MsoButtonStyle { msoButtonAutomatic = 0, msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class _CommandBars : IEnumerable
    {
        private readonly List<CommandBar> _bars = new List<CommandBar>();

        /// <summary>
        /// Changes with each bar or button added or removed (the stand-in's window redraws then)
        /// </summary>
        internal int Version { get; set; }

        internal _CommandBars()
        {
            Add("Standard", MsoBarPosition.msoBarTop, null, false);
            Add("Task Pane", MsoBarPosition.msoBarRight, null, false);
        }

        public CommandBar this[object Index]
        {
            // Integer indexes are 1-based as in Office, but an unknown name gives null in this
            // stub, unlike Office, which raises an error.
            get { return Index is int ? _bars[(int)Index - 1] : _bars.Find(b => b.Name == (string)Index); }
        }

        /// <summary>
        /// Position, MenuBar and Temporary are ignored here, unlike Office, which docks the bar at
        /// Position.
        /// </summary>
        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            CommandBar bar = new CommandBar(this, (string)Name);
            _bars.Add(bar);
            Version++;
            return bar;
        }

        internal void Remove(CommandBar bar)
        {
            _bars.Remove(bar);
            Version++;
        }

        public IEnumerator GetEnumerator()
        {
            return _bars.ToArray().GetEnumerator();
        }
    }

    public class CommandBars : _CommandBars
    {
    }

    public class CommandBar
    {
        private readonly _CommandBars _owner;
        private readonly CommandBarControls _controls;
        private bool _visible;

        internal CommandBar(_CommandBars owner, string name)
        {
            _owner = owner;
            _controls = new CommandBarControls(owner);
            Name = name;
            Enabled = true;
        }

        public string Name { get; private set; }
        public bool Enabled { get; set; }
        public CommandBarControls Controls { get { return _controls; } }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; _owner.Version++; }
        }

        public void Delete()
        {
            _owner.Remove(this);
        }
    }

    public class CommandBarControls : IEnumerable
    {
        private readonly _CommandBars _bars;
        private readonly List<CommandBarControl> _list = new List<CommandBarControl>();

        internal CommandBarControls(_CommandBars bars)
        {
            _bars = bars;
        }

        public int Count { get { return _list.Count; } }

        /// <summary>
        /// Every control made here is a CommandBarButton appended at the end, whatever Type is; Id,
        /// Parameter and Before are ignored, unlike Office, which inserts before the Before
        /// position.
        /// </summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarButton button = new CommandBarButton(this);
            _list.Add(button);
            _bars.Version++;
            return button;
        }

        internal void Remove(CommandBarControl control)
        {
            _list.Remove(control);
            _bars.Version++;
        }

        public IEnumerator GetEnumerator()
        {
            return _list.ToArray().GetEnumerator();
        }
    }

    public class CommandBarControl
    {
        private readonly CommandBarControls _owner;

        internal CommandBarControl(CommandBarControls owner)
        {
            _owner = owner;
            Visible = Enabled = true;
        }

        public string Caption { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }

        public void Delete(object Temporary)
        {
            _owner.Remove(this);
        }
    }

    public class CommandBarButton : CommandBarControl
    {
        internal CommandBarButton(CommandBarControls owner) : base(owner)
        {
        }

        public MsoButtonStyle Style { get; set; }
        public stdole.IPictureDisp Picture { get; set; }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        public void Execute()
        {
            bool cancel = false;
            if (Click != null) Click(this, ref cancel);
        }
    }
}
