/*
 * Turns the clicks of its buttons and the selection changes of its combo boxes into routed events
 * of its own, so an ancestor can react to them without reaching the inner elements. Every event
 * follows one pattern. A static RoutedEvent is registered once for the type with bubbling routing.
 * A CLR event adds and removes handlers through AddHandler and RemoveHandler. A private handler
 * raises a fresh RoutedEventArgs for that event. The raised args carry no payload, so a listener
 * must read any selected value from the control itself.
 */
using System.Windows;
using System.Windows.Controls;
using Chart;

namespace RENBEVIO.Control
{
    /// <summary>
    /// SWUMonitorControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SWUMonitorControl : UserControl
    {
        /// <summary>
        /// Only builds the XAML tree and attaches nothing, so listeners subscribe through the
        /// public events after construction.
        /// </summary>
        public SWUMonitorControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Registration runs once, when the static fields initialize. EventManager rejects a second
        /// registration of the same name for the same owner type, so every name string in this
        /// class must stay unique.
        /// </summary>
        public static readonly RoutedEvent btZeroAdjustClickEvent = EventManager.RegisterRoutedEvent
            ("BtZeroAdjustClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        /// <summary>
        /// Handlers go into the element's routed handler store, not a delegate field. An ancestor
        /// that calls AddHandler with the static field on itself also receives the bubbled event.
        /// </summary>
        public event RoutedEventHandler BtZeroAdjustClick
        {
            add { this.AddHandler(btZeroAdjustClickEvent, value); }
            remove { this.RemoveHandler(btZeroAdjustClickEvent, value); }
        }

        /// <summary>
        /// A new args object is needed because e belongs to the button's own Click. RaiseEvent sets
        /// the new Source to this control, which hides which inner button fired. The original e is
        /// not marked handled, so the button's Click keeps bubbling as well, and an ancestor
        /// listening to Button.Click sees both events.
        /// </summary>
        private void btZeroAdjust_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(btZeroAdjustClickEvent);
            RaiseEvent(args);
        }

        /// <summary>
        /// Follows the same registration rules as BtZeroAdjustClick; only the field and the name
        /// string differ.
        /// </summary>
        public static readonly RoutedEvent btAtmAdjustClickEvent = EventManager.RegisterRoutedEvent
            ("BtAtmAdjustClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        public event RoutedEventHandler BtAtmAdjustClick
        {
            add { this.AddHandler(btAtmAdjustClickEvent, value); }
            remove { this.RemoveHandler(btAtmAdjustClickEvent, value); }
        }

        private void btAtmAdjust_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(btAtmAdjustClickEvent);
            RaiseEvent(args);
        }

        public static readonly RoutedEvent btClearAdjustClickEvent = EventManager.RegisterRoutedEvent
            ("BtClearAdjustClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        public event RoutedEventHandler BtClearAdjustClick
        {
            add { this.AddHandler(btClearAdjustClickEvent, value); }
            remove { this.RemoveHandler(btClearAdjustClickEvent, value); }
        }

        private void btClearAdjust_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(btClearAdjustClickEvent);
            RaiseEvent(args);
        }

        /// <summary>
        /// This is raised from a SelectionChanged handler, so it fires on selection changes made
        /// from code as well as those made by the user. The new unit is not in the args and must be
        /// read from the control's combo box.
        /// </summary>
        public static readonly RoutedEvent cmbPressureUnitChangedEvent = EventManager.RegisterRoutedEvent
            ("CmbPressureUnitChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        public event RoutedEventHandler CmbPressureUnitChanged
        {
            add { this.AddHandler(cmbPressureUnitChangedEvent, value); }
            remove { this.RemoveHandler(cmbPressureUnitChangedEvent, value); }
        }

        /// <summary>
        /// The SelectionChangedEventArgs, with its added and removed items, is dropped here. A
        /// change that happens before any parent has subscribed reaches no listener.
        /// </summary>
        private void cmbPressureUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(cmbPressureUnitChangedEvent);
            RaiseEvent(args);
        }

        /// <summary>
        /// This is the button counterpart of CmbLogIntervalChanged. The two are separate events, so
        /// a listener that wants both must subscribe to each.
        /// </summary>
        public static readonly RoutedEvent btLogIntervalClickEvent = EventManager.RegisterRoutedEvent
            ("BtLogIntervalClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        public event RoutedEventHandler BtLogIntervalClick
        {
            add { this.AddHandler(btLogIntervalClickEvent, value); }
            remove { this.RemoveHandler(btLogIntervalClickEvent, value); }
        }

        private void btLogInterval_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(btLogIntervalClickEvent);
            RaiseEvent(args);
        }

        public static readonly RoutedEvent cmbLogIntervalChangedEvent = EventManager.RegisterRoutedEvent
            ("CmbLogIntervalChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        public event RoutedEventHandler CmbLogIntervalChanged
        {
            add { this.AddHandler(cmbLogIntervalChangedEvent, value); }
            remove { this.RemoveHandler(cmbLogIntervalChangedEvent, value); }
        }

        /// <summary>
        /// As with the pressure unit event, this fires on every selection change, including ones
        /// made from code.
        /// </summary>
        private void cmbLogInterval_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(cmbLogIntervalChangedEvent);
            RaiseEvent(args);
        }

        public static readonly RoutedEvent cmbChartRangeChangedEvent = EventManager.RegisterRoutedEvent
            ("CmbChartRangeChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        public event RoutedEventHandler CmbChartRangeChanged
        {
            add { this.AddHandler(cmbChartRangeChangedEvent, value); }
            remove { this.RemoveHandler(cmbChartRangeChangedEvent, value); }
        }

        /// <summary>
        /// No range value travels with the event, so listeners query the combo box for the chosen
        /// range.
        /// </summary>
        private void cmbChartRange_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(cmbChartRangeChangedEvent);
            RaiseEvent(args);
        }

        /// <summary>
        /// The four range step events share one shape and differ only in their field and name
        /// string. A listener tells them apart by which event it subscribed to, not by the args.
        /// </summary>
        public static readonly RoutedEvent btPChartRangeMaxUpClickEvent = EventManager.RegisterRoutedEvent
            ("BtPChartRangeMaxUpClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        public event RoutedEventHandler BtPChartRangeMaxUpClick
        {
            add { this.AddHandler(btPChartRangeMaxUpClickEvent, value); }
            remove { this.RemoveHandler(btPChartRangeMaxUpClickEvent, value); }
        }
        private void btPChartRangeMaxUp_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(btPChartRangeMaxUpClickEvent);
            RaiseEvent(args);
        }

        public static readonly RoutedEvent btPChartRangeUpClickEvent = EventManager.RegisterRoutedEvent
            ("BtPChartRangeUpClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        public event RoutedEventHandler BtPChartRangeUpClick
        {
            add { this.AddHandler(btPChartRangeUpClickEvent, value); }
            remove { this.RemoveHandler(btPChartRangeUpClickEvent, value); }
        }
        private void btPChartRangeUp_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(btPChartRangeUpClickEvent);
            RaiseEvent(args);
        }

        public static readonly RoutedEvent btPChartRangeDownClickEvent = EventManager.RegisterRoutedEvent
            ("BtPChartRangeDownClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        public event RoutedEventHandler BtPChartRangeDownClick
        {
            add { this.AddHandler(btPChartRangeDownClickEvent, value); }
            remove { this.RemoveHandler(btPChartRangeDownClickEvent, value); }
        }
        private void btPChartRangeDown_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(btPChartRangeDownClickEvent);
            RaiseEvent(args);
        }

        public static readonly RoutedEvent btPChartRangeMinDownClickEvent = EventManager.RegisterRoutedEvent
            ("BtPChartRangeMinDownClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        public event RoutedEventHandler BtPChartRangeMinDownClick
        {
            add { this.AddHandler(btPChartRangeMinDownClickEvent, value); }
            remove { this.RemoveHandler(btPChartRangeMinDownClickEvent, value); }
        }
        private void btPChartRangeMinDown_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(btPChartRangeMinDownClickEvent);
            RaiseEvent(args);
        }

        public static readonly RoutedEvent btChartClearClickEvent = EventManager.RegisterRoutedEvent
            ("BtChartClearClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        public event RoutedEventHandler BtChartClearClick
        {
            add { this.AddHandler(btChartClearClickEvent, value); }
            remove { this.RemoveHandler(btChartClearClickEvent, value); }
        }
        /// <summary>
        /// The chart is not cleared here. This handler only raises BtChartClearClick, and any
        /// clearing is left to whoever listens.
        /// </summary>
        private void btChartClear_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(btChartClearClickEvent);
            RaiseEvent(args);
        }

        public static readonly RoutedEvent btChartRangeCenterClickEvent = EventManager.RegisterRoutedEvent
            ("BtChartRangeCenterClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUMonitorControl));

        public event RoutedEventHandler BtChartRangeCenterClick
        {
            add { this.AddHandler(btChartRangeCenterClickEvent, value); }
            remove { this.RemoveHandler(btChartRangeCenterClickEvent, value); }
        }
        /// <summary>
        /// The handler is named btPChartRangeCenter_Click, but it raises BtChartRangeCenterClick,
        /// and that event name is the one subscribers use.
        /// </summary>
        private void btPChartRangeCenter_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(btChartRangeCenterClickEvent);
            RaiseEvent(args);
        }
    }
}
