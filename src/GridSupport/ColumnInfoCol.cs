using System;

using SytaNor.Sms.Tools.Collections;
using System.ComponentModel;
using System.Xml.Serialization;
namespace SytaNor.Sms.GridSupport
{
    /// <summary>
    /// ColumnInfoCol
    /// </summary>
    [Serializable()]
    public class ColumnInfoCol : SortedCollection<ColumnInfoObj>
    {
        /// <summary>
        /// Exact, case-sensitive comparison with a linear scan; an empty collection returns false.
        /// </summary>
        internal bool Exists(string name)
        {
            foreach (ColumnInfoObj info in this)
            {
                if (info.Name == name)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// ColumnInfoObj
    /// </summary>
    [Serializable()]
    public class ColumnInfoObj : INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Defaults: visible, width -1 for automatic width, display index -1. A missing XML
        /// attribute keeps these values.
        /// </summary>
        public ColumnInfoObj()
        {
            _visible = true;
            _width = -1;
            _displayIndex = -1;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        [XmlAttribute()]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // PropertyChanged fires only on a real change, so assigning the same value
                // notifies nobody.
                if (_name != value)
                {
                    this._name = value;
                    this.OnPropertyChanged(
                        new PropertyChangedEventArgs("Name"));
                }
            }
        }
        private string _name;

        /// <summary>
        /// Gets or sets the header name that appear as a column header.
        /// </summary>
        [XmlIgnore()]
        public string HeaderName
        {
            get
            {
                return _headerName;
            }
            set
            {
                if (_headerName != value)
                {
                    this._headerName = value;
                    this.OnPropertyChanged(
                        new PropertyChangedEventArgs("HeaderName"));
                }
            }
        }
        /// <summary>
        /// Marked XmlIgnore, so the header text is never saved or restored with the layout.
        /// </summary>
        private string _headerName;

        /// <summary>
        /// Gets or sets the width of the column. -1 meand autowidth.
        /// </summary>
        [XmlAttribute()]
        [DefaultValue(-1)]
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                if (_width != value)
                {
                    this._width = value;
                    this.OnPropertyChanged(
                        new PropertyChangedEventArgs("Width"));
                }
            }
        }
        /// <summary>
        /// With DefaultValue(-1), XmlSerializer leaves the attribute out when the value is -1;
        /// reading it back then keeps the -1 from the constructor.
        /// </summary>
        private int _width = (-1);

        /// <summary>
        /// Gets or sets the column visible value.
        /// </summary>
        [XmlAttribute()]
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                if (_visible != value)
                {
                    this._visible = value;
                    this.OnPropertyChanged(
                        new PropertyChangedEventArgs("Visible"));
                }
            }
        }
        /// <summary>
        /// Visible has no DefaultValue, so it is always written, including when it is true.
        /// </summary>
        private bool _visible = true;

        /// <summary>
        /// Gets or sets the value indicating the order of the column in the grid.
        /// </summary>
        [XmlAttribute()]
        [DefaultValue(-1)]
        public int DisplayIndex
        {
            get
            {
                return _displayIndex;
            }
            set
            {
                if (_displayIndex != value)
                {
                    this._displayIndex = value;
                    this.OnPropertyChanged(
                        new PropertyChangedEventArgs("DisplayIndex"));
                }
            }
        }
        private int _displayIndex = (-1);

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Вызывается при смене одного из свойств объекта.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Поднимает событие PropertyChanged.
        /// </summary>
        /// <param name="e">Параметры события.</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        #endregion
    }
}
