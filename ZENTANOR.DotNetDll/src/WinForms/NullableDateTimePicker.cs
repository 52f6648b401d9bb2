/*
 * Extends DateTimePicker so that it can also hold no date. The base control stays in Custom format
 * all the time: real formats are applied by writing the current culture's pattern into the base
 * CustomFormat, and the empty state is shown by replacing that pattern with a blank or a quoted
 * NullValue text. The m_isNull flag drives the rest: Value returns null, Format changes wait until
 * a date is set, and WndProc leaves the empty state when the user picks or changes a date.
 * Pressing Delete clears the value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace ZENTANOR.DotNetDll.WinForms
{
    public class NullableDateTimePicker : DateTimePicker
    {
        private const int WM_NOTIFY = 0x004E;
        private const int NotifyCodeSelect = -746;
        private const int NotifyCodeChange = -722;

        private bool m_isNull;
        private string m_nullValue;
        private string m_customFormat;
        private string m_formatAsString;
        private IContainer components;
        private DateTimePickerFormat m_format = DateTimePickerFormat.Long;

        public NullableDateTimePicker()
        {
            InitializeComponent();

            // 标记为自定义,会被移入SetFormat正确的值
            base.Format = DateTimePickerFormat.Custom;
            // An empty NullValue makes the empty state display as blank.
            NullValue = string.Empty;
            // 默认显示长日期格式
            Format = DateTimePickerFormat.Long;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        [Browsable( false )]
        [Bindable( true )]
        public object Value
        {
            get
            {
                if( m_isNull )
                {
                    // 此处返回null,则绑定的属性值为空，如果赋予DBNull.Value则属性会被赋成相应类型的默认值
                    return null;
                }
                else
                {
                    return base.Value;
                }
            }
            set
            {
                // 设置为空值
                if( value == null || value == DBNull.Value )
                {
                    SetToNullValue();
                }
                else
                {
                    // The pattern is restored before the date is assigned so the new date shows in
                    // the right format; a value that is not a DateTime throws on the cast.
                    SetToDateTimeValue();
                    base.Value = (System.DateTime)value;
                }
            }
        }

        [DefaultValue( DateTimePickerFormat.Long )]
        [TypeConverter( typeof( Enum ) )]
        [Browsable( true )]
        public new DateTimePickerFormat Format
        {
            get { return m_format; }
            set
            {
                m_format = value;

                // While empty, the new format is only stored; SetToDateTimeValue applies it once a
                // date is set.
                if( !m_isNull )
                {
                    SetFormat();
                }

                OnFormatChanged( EventArgs.Empty );
            }
        }

        public string CustomFormat
        {
            // Only stored here; it takes effect the next time SetFormat runs with Format set to
            // Custom, so setting it alone does not refresh the display.
            get { return m_customFormat; }
            set { m_customFormat = value; }
        }

        [Category( "Behavior" )]
        [DefaultValue( " " )]
        [Description( "The string used to display null values in the control" )]
        [Browsable( true )]
        public string NullValue
        {
            get { return m_nullValue; }
            set { m_nullValue = value; }
        }

        private string FormatAsString
        {
            get { return m_formatAsString; }
            set
            {
                m_formatAsString = value;
                base.CustomFormat = value;
            }
        }

        private void SetFormat()
        {
            // Patterns come from the thread's culture at call time, so a later culture change is
            // not shown until SetFormat runs again.
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            DateTimeFormatInfo formatInfo = currentCulture.DateTimeFormat;

            switch( m_format )
            {
                case DateTimePickerFormat.Long:
                    FormatAsString = formatInfo.LongDatePattern;
                    break;

                case DateTimePickerFormat.Short:
                    FormatAsString = formatInfo.ShortDatePattern;
                    break;

                case DateTimePickerFormat.Time:
                    FormatAsString = formatInfo.ShortTimePattern;
                    break;

                case DateTimePickerFormat.Custom:
                    FormatAsString = CustomFormat;
                    break;
            }
        }

        private void SetToNullValue()
        {
            m_isNull = true;
            // NullValue is wrapped in single quotes so its text is shown literally; for example
            // "No date" becomes "'No date'", so its "d" is not read as a day specifier.
            base.CustomFormat = m_nullValue == null || m_nullValue == string.Empty ? " " : "'" + m_nullValue + "'";
        }

        private void SetToDateTimeValue()
        {
            // Acts only when leaving the empty state: it restores the pattern, clears the flag and
            // raises ValueChanged, because the value seen by callers goes from null to a date.
            if( m_isNull )
            {
                SetFormat();
                m_isNull = false;
                base.OnValueChanged( new EventArgs() );
            }
        }

        /// <summary>
        /// Matches the layout of the Win32 notification header (source window, control id,
        /// notification code); field order matters because GetLParam marshals the message's lParam
        /// into it.
        /// </summary>
        private struct NMHDR
        {
            public IntPtr HwndFrom;
            public IntPtr IdFrom;
            public Int32 Code;
        }

        protected override void WndProc( ref Message m )
        {
            // Only while empty: when a WM_NOTIFY carries one of the two notification codes, the
            // control switches back to showing a date before the base handles the message.
            if( m_isNull )
            {
                // 更改值
                // 拥有该消息的控件
                if( m.Msg == WM_NOTIFY )
                {
                    // 从窗体过程lParam参数中获取通知消息
                    NMHDR notificationMessage = (NMHDR)m.GetLParam( typeof( NMHDR ) );

                    // 判断通知代码是否是字段被更改
                    if (notificationMessage.Code == NotifyCodeSelect || notificationMessage.Code == NotifyCodeChange)
                    {
                        SetToDateTimeValue();
                    }
                }
            }

            base.WndProc( ref m );
        }

        protected override void OnKeyUp( KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Delete )
            {
                // Clearing the value raises no event by itself, so ValueChanged is raised here
                // explicitly.
                this.Value = null;
                OnValueChanged( EventArgs.Empty );
            }
            base.OnKeyUp( e );
        }

        protected override void OnValueChanged( EventArgs eventargs )
        {
            base.OnValueChanged( eventargs );
        }
    }
}
