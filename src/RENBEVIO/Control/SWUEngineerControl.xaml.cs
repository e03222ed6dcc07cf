/*
 * A WPF user control that turns clicks on its buttons and selection changes on its combo boxes
 * into its own bubbling routed events, so an enclosing element decides what each request does.
 * Every request follows the same three parts: a static RoutedEvent field registered for this type,
 * a CLR event that forwards subscriptions to that field, and a private handler that raises the
 * event. The class keeps no state and acts on none of the requests itself. The events carry no
 * payload, so listeners must read any values they need from the control's children.
 */
using System.Windows;
using System.Windows.Controls;

namespace RENBEVIO.Control
{
    public partial class SWUEngineerControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Creates the control; nothing beyond the markup's own setup happens here, so the control
        /// has no default values of its own to configure.
        /// </summary>
        public SWUEngineerControl()
        {
            // Builds the element tree from the control's markup; code added to this constructor
            // that touches named children must come after this call, or those children will not
            // exist yet.
            InitializeComponent();
        }

        /// <summary>
        /// Registration runs once, when the type is first initialized. A second registration of the
        /// same name for SWUEngineerControl throws, so a copied block needs a new name string.
        /// Bubble routing lets the control or any of its ancestors handle the event.
        /// </summary>
        public static readonly RoutedEvent btZeroAdjustClickEvent = EventManager.RegisterRoutedEvent("BtZeroAdjustClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        /// <summary>
        /// The add and remove accessors store handlers on the element's routed handler list, so +=
        /// on this event and AddHandler with btZeroAdjustClickEvent fill one shared list.
        /// </summary>
        public event RoutedEventHandler BtZeroAdjustClick
        {
            add { AddHandler(btZeroAdjustClickEvent, value); }
            remove { RemoveHandler(btZeroAdjustClickEvent, value); }
        }

        /// <summary>
        ///     '0' 점 조정 버튼 클릭
        /// </summary>
        private void btZeroAdjust_Click(object sender, RoutedEventArgs e)
        {
            // A new args object is built instead of passing e on. Its Source is left unset, so
            // RaiseEvent fills in this control, and listeners see the control rather than the
            // inner button as the source.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.btZeroAdjustClickEvent);
            // Listeners run synchronously, so their work finishes before this handler returns. The
            // incoming click is not marked Handled, so it also keeps bubbling on its own next to
            // this event.
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Same pattern as the zero-point event. Only the field and the name string differ, and
        /// that name must stay unique for this owner type.
        /// </summary>
        public static readonly RoutedEvent btAtmAdjustClickEvent = EventManager.RegisterRoutedEvent("BtAtmAdjustClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler BtAtmAdjustClick
        {
            add { AddHandler(btAtmAdjustClickEvent, value); }
            remove { RemoveHandler(btAtmAdjustClickEvent, value); }
        }

        /// <summary>
        ///     '1 atm점' 조정 버튼 클릭
        /// </summary>
        private void btAtmAdjust_Click(object sender, RoutedEventArgs e)
        {
            // Only the event's identity reaches the listener, so it learns which adjustment was
            // asked for and nothing more.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.btAtmAdjustClickEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Follows the same registration rules as the other adjustment events. The field name
        /// starts with a digit after "bt" but is an ordinary identifier.
        /// </summary>
        public static readonly RoutedEvent bt100PaAdjustClickEvent = EventManager.RegisterRoutedEvent("Bt100PaAdjustClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler Bt100PaAdjustClick
        {
            add { AddHandler(bt100PaAdjustClickEvent, value); }
            remove { RemoveHandler(bt100PaAdjustClickEvent, value); }
        }

        /// <summary>
        ///     '100 Pa점' 조정 버튼 클릭
        /// </summary>
        private void bt100PaAdjust_Click(object sender, RoutedEventArgs e)
        {
            // As with the other adjustment buttons, no value from the button or the control goes
            // along with the event.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.bt100PaAdjustClickEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Fourth adjustment event. The digits in the name are part of the identifier only and are
        /// not parsed anywhere in this class.
        /// </summary>
        public static readonly RoutedEvent bt005PaAdjustClickEvent = EventManager.RegisterRoutedEvent("Bt005PaAdjustClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler Bt005PaAdjustClick
        {
            add { AddHandler(bt005PaAdjustClickEvent, value); }
            remove { RemoveHandler(bt005PaAdjustClickEvent, value); }
        }

        /// <summary>
        ///     '0.05 Pa점' 조정 버튼 클릭
        /// </summary>
        private void bt005PaAdjust_Click(object sender, RoutedEventArgs e)
        {
            // Listeners that need to tell the four adjustment requests apart must check
            // RoutedEvent on the args, or attach a separate handler to each event.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.bt005PaAdjustClickEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// First of three events raised from combo box selection changes rather than button clicks.
        /// </summary>
        public static readonly RoutedEvent cmbPressureUnitChangedEvent = EventManager.RegisterRoutedEvent("CmbPressureUnitChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler CmbPressureUnitChanged
        {
            add { AddHandler(cmbPressureUnitChangedEvent, value); }
            remove { RemoveHandler(cmbPressureUnitChangedEvent, value); }
        }
        /// <summary>
        ///     압력 단위 변경
        /// </summary>
        private void cmbPressureUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The SelectionChangedEventArgs, with its added and removed items, is dropped here. A
            // CmbPressureUnitChanged handler gets plain RoutedEventArgs and must read the current
            // selection from the combo box itself.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.cmbPressureUnitChangedEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Raised by a button, while CmbLogIntervalChanged below is raised by a combo box. The two
        /// are separate events, so a listener that wants both must subscribe to both.
        /// </summary>
        public static readonly RoutedEvent btLogIntervalClickEvent = EventManager.RegisterRoutedEvent("BtLogIntervalClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler BtLogIntervalClick
        {
            add { AddHandler(btLogIntervalClickEvent, value); }
            remove { RemoveHandler(btLogIntervalClickEvent, value); }
        }
        /// <summary>
        ///     '로그 저장 간격' 버튼 클릭
        /// </summary>
        private void btLogInterval_Click(object sender, RoutedEventArgs e)
        {
            // Carries no interval value. Whatever value applies must be read by the listener at
            // the time it handles the event.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.btLogIntervalClickEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Same registration pattern. The name has to differ from BtLogIntervalClick even though
        /// both names mention the log interval.
        /// </summary>
        public static readonly RoutedEvent cmbLogIntervalChangedEvent = EventManager.RegisterRoutedEvent("CmbLogIntervalChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler CmbLogIntervalChanged
        {
            add { AddHandler(cmbLogIntervalChangedEvent, value); }
            remove { RemoveHandler(cmbLogIntervalChangedEvent, value); }
        }

        /// <summary>
        ///     '로그 저장 간격' 변경
        /// </summary>
        private void cmbLogInterval_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // As with the pressure unit combo, the old and new selections are discarded, and only
            // the fact that the selection changed is passed on.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.cmbLogIntervalChangedEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Event for the first chart's range combo. It has a separate counterpart,
        /// CmbTmpChartRangeChanged, registered further down.
        /// </summary>
        public static readonly RoutedEvent cmbChartRangeChangedEvent = EventManager.RegisterRoutedEvent("CmbChartRangeChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler CmbChartRangeChanged
        {
            add { AddHandler(cmbChartRangeChangedEvent, value); }
            remove { RemoveHandler(cmbChartRangeChangedEvent, value); }
        }
        /// <summary>
        ///     '차트 보기주기' 변경
        /// </summary>
        private void cmbChartRange_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selection is not forwarded, and the event fires for every selection change of
            // the combo, including a change back to an earlier item.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.cmbChartRangeChangedEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// First of four step buttons for the first chart. Each has its own event and carries no
        /// step size, so any limits or increments must be applied by the listener.
        /// </summary>
        public static readonly RoutedEvent btPChartRangeMaxUpClickEvent = EventManager.RegisterRoutedEvent("BtPChartRangeMaxUpClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler BtPChartRangeMaxUpClick
        {
            add { AddHandler(btPChartRangeMaxUpClickEvent, value); }
            remove { RemoveHandler(btPChartRangeMaxUpClickEvent, value); }
        }
        /// <summary>
        ///     차트 최대 범위 확대
        /// </summary>
        private void btPChartRangeMaxUp_Click(object sender, RoutedEventArgs e)
        {
            // Clicking repeatedly raises one event per click. Nothing here merges repeated clicks
            // or limits how often they arrive.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.btPChartRangeMaxUpClickEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Second step event for the first chart. Its name differs from the MaxUp event only by the
        /// missing "Max".
        /// </summary>
        public static readonly RoutedEvent btPChartRangeUpClickEvent = EventManager.RegisterRoutedEvent("BtPChartRangeUpClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler BtPChartRangeUpClick
        {
            add { AddHandler(btPChartRangeUpClickEvent, value); }
            remove { RemoveHandler(btPChartRangeUpClickEvent, value); }
        }

        /// <summary>
        ///     차트 확대
        /// </summary>
        private void btPChartRangeUp_Click(object sender, RoutedEventArgs e)
        {
            // Nothing in this class tracks the current range, so the listener alone decides what
            // to do when a range limit is reached.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.btPChartRangeUpClickEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Third step event for the first chart, paired with BtPChartRangeUpClick.
        /// </summary>
        public static readonly RoutedEvent btPChartRangeDownClickEvent = EventManager.RegisterRoutedEvent("BtPChartRangeDownClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler BtPChartRangeDownClick
        {
            add { AddHandler(btPChartRangeDownClickEvent, value); }
            remove { RemoveHandler(btPChartRangeDownClickEvent, value); }
        }
        /// <summary>
        ///     차트 축소
        /// </summary>
        private void btPChartRangeDown_Click(object sender, RoutedEventArgs e)
        {
            // Raised unchanged on every click, with no check against the Up event or any current
            // state.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.btPChartRangeDownClickEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Last of the first chart's four step events.
        /// </summary>
        public static readonly RoutedEvent btPChartRangeMinDownClickEvent = EventManager.RegisterRoutedEvent("BtPChartRangeMinDownClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler BtPChartRangeMinDownClick
        {
            add { AddHandler(btPChartRangeMinDownClickEvent, value); }
            remove { RemoveHandler(btPChartRangeMinDownClickEvent, value); }
        }
        /// <summary>
        ///     차트 최소 범위 축소
        /// </summary>
        private void btPChartRangeMinDown_Click(object sender, RoutedEventArgs e)
        {
            // Like its siblings, this only announces the click. Any effect on the chart comes from
            // whichever ancestor handles BtPChartRangeMinDownClick.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.btPChartRangeMinDownClickEvent);
            RaiseEvent(newEvent);
        }


        /// <summary>
        /// A single clear event, shared in name by any chart the listener chooses to clear. No
        /// separate clear event is registered for the second chart group.
        /// </summary>
        public static readonly RoutedEvent btChartClearClickEvent = EventManager.RegisterRoutedEvent("BtChartClearClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler BtChartClearClick
        {
            add { AddHandler(btChartClearClickEvent, value); }
            remove { RemoveHandler(btChartClearClickEvent, value); }
        }
        /// <summary>
        ///     차트 지우기 버튼 클릭
        /// </summary>
        private void btChartClear_Click(object sender, RoutedEventArgs e)
        {
            // The click is forwarded without any confirmation step, so any prompt before clearing
            // must come from the listener.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.btChartClearClickEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Start of the second chart group, which mirrors the first with its own range combo and
        /// four step events under "Tmp" names.
        /// </summary>
        public static readonly RoutedEvent cmbTmpChartRangeChangedEvent = EventManager.RegisterRoutedEvent("CmbTmpChartRangeChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler CmbTmpChartRangeChanged
        {
            add { AddHandler(cmbTmpChartRangeChangedEvent, value); }
            remove { RemoveHandler(cmbTmpChartRangeChangedEvent, value); }
        }

        /// <summary>
        ///     온도 '차트 보기주기' 변경
        /// </summary>
        private void cmbTmpChartRange_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // As with the other combo handlers, the selection in e is not forwarded, and the
            // listener must read the combo's current item itself.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.cmbTmpChartRangeChangedEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Mirrors BtPChartRangeMaxUpClick for the second chart group. The two events are distinct,
        /// so a handler for one does not receive the other.
        /// </summary>
        public static readonly RoutedEvent btTmpChartRangeMaxUpClickEvent = EventManager.RegisterRoutedEvent("BtTmpChartRangeMaxUpClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler BtTmpChartRangeMaxUpClick
        {
            add { AddHandler(btTmpChartRangeMaxUpClickEvent, value); }
            remove { RemoveHandler(btTmpChartRangeMaxUpClickEvent, value); }
        }
        /// <summary>
        ///     온도 차트 최대 범위 확대
        /// </summary>
        private void btTmpChartRangeMaxUp_Click(object sender, RoutedEventArgs e)
        {
            // Raised once per click with no payload, the same as the first group's MaxUp event.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.btTmpChartRangeMaxUpClickEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Mirrors BtPChartRangeUpClick for the second chart group.
        /// </summary>
        public static readonly RoutedEvent btTmpChartRangeUpClickEvent = EventManager.RegisterRoutedEvent("BtTmpChartRangeUpClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler BtTmpChartRangeUpClick
        {
            add { AddHandler(btTmpChartRangeUpClickEvent, value); }
            remove { RemoveHandler(btTmpChartRangeUpClickEvent, value); }
        }

        /// <summary>
        ///     온도 차트 확대
        /// </summary>
        private void btTmpChartRangeUp_Click(object sender, RoutedEventArgs e)
        {
            // Forwarded unchanged, so step size and limits are again left to the listener.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.btTmpChartRangeUpClickEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Mirrors BtPChartRangeDownClick for the second chart group.
        /// </summary>
        public static readonly RoutedEvent btTmpChartRangeDownClickEvent = EventManager.RegisterRoutedEvent("BtTmpChartRangeDownClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler BtTmpChartRangeDownClick
        {
            add { AddHandler(btTmpChartRangeDownClickEvent, value); }
            remove { RemoveHandler(btTmpChartRangeDownClickEvent, value); }
        }
        /// <summary>
        ///     온도 차트 축소
        /// </summary>
        private void btTmpChartRangeDown_Click(object sender, RoutedEventArgs e)
        {
            // Raised once per click, independently of the Up event and of any current range.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.btTmpChartRangeDownClickEvent);
            RaiseEvent(newEvent);
        }

        /// <summary>
        /// Last registered event. Adding another event here follows the same three parts and needs
        /// a name not yet used for this owner type.
        /// </summary>
        public static readonly RoutedEvent btTmpChartRangeMinDownClickEvent = EventManager.RegisterRoutedEvent("BtTmpChartRangeMinDownClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SWUEngineerControl));

        public event RoutedEventHandler BtTmpChartRangeMinDownClick
        {
            add { AddHandler(btTmpChartRangeMinDownClickEvent, value); }
            remove { RemoveHandler(btTmpChartRangeMinDownClickEvent, value); }
        }
        /// <summary>
        ///     온도 차트 최소 범위 축소
        /// </summary>
        private void btTmpChartRangeMinDown_Click(object sender, RoutedEventArgs e)
        {
            // Completes the second group. Like every other handler in this class, it only
            // re-raises the click as this control's own bubbling event.
            RoutedEventArgs newEvent = new RoutedEventArgs(SWUEngineerControl.btTmpChartRangeMinDownClickEvent);
            RaiseEvent(newEvent);
        }


    }
}
