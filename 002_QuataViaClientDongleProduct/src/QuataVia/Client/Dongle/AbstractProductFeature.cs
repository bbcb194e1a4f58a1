using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace QuataVia.Client.Dongle
{
    /// <summary>
    /// A licensable feature of a product. Its tree node shows its name, in bold while it is dirty,
    /// and its request goes into update-request.xml.
    /// </summary>
    public abstract class AbstractProductFeature : AbstractVisualConfiguration, INotifyPropertyChanged, IDataErrorInfo
    {
        #region Fields

        private bool _IsDirty;

        /// <summary>
        /// The error text of each property that has one, as IDataErrorInfo reports it.
        /// </summary>
        private Dictionary<string, string> _PropertyErrors = new Dictionary<string, string>();

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        public abstract int Id { get; }

        public abstract string Name { get; }

        public AbstractProduct HostingProduct { get; set; }

        public bool IsInCart { get; set; }

        public virtual bool IsEditable
        {
            get { return false; }
        }

        /// <summary>
        /// The cart's text for this feature; editable features add what they request.
        /// </summary>
        public virtual string Summary
        {
            get { return Name; }
        }

        public override bool IsDirty
        {
            get { return _IsDirty; }
            protected set { ChangeAndNotify(ref _IsDirty, value, () => IsDirty); }
        }

        public string Error
        {
            get { return string.Join(Environment.NewLine, _PropertyErrors.Values); }
        }

        public string this[string columnName]
        {
            get
            {
                string error;
                _PropertyErrors.TryGetValue(columnName, out error);
                return error;
            }
        }

        #endregion

        #region Methods

        public virtual void Reset()
        {
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged with the property's name, only when the
        /// value changed.
        /// </summary>
        protected void ChangeAndNotify<T>(ref T field, T value, Expression<Func<T>> property)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;

            field = value;
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
        }

        /// <summary>
        /// Sets the error text of the property while hasError is true, else clears it.
        /// </summary>
        protected void MaintainPropertyErrorList(string property, string text, bool hasError)
        {
            if (hasError)
                _PropertyErrors[property] = text;
            else
                _PropertyErrors.Remove(property);
        }

        protected override TreeViewItem CreateTreeViewItem()
        {
            TreeViewItem item = base.CreateTreeViewItem();
            item.Header = CreateNodeHeader(Name);
            return item;
        }

        /// <summary>
        /// A tree node header with the text, in bold while this feature is dirty.
        /// </summary>
        internal TextBlock CreateNodeHeader(string text)
        {
            TextBlock header = new TextBlock() { Text = text };
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "IsDirty")
                    header.FontWeight = IsDirty ? FontWeights.Bold : FontWeights.Normal;
            };
            return header;
        }

        /// <summary>
        /// The feature's element with its id and its product's id; subclasses add their requested
        /// values.
        /// </summary>
        public virtual XmlElement GetRequestXmlInformation(XmlDocument doc)
        {
            XmlElement element = doc.CreateElement("feature");
            element.SetAttribute("id", Id.ToString());
            element.SetAttribute("productId", HostingProduct.Id.ToString());
            return element;
        }

        /// <summary>
        /// Puts this feature into the cart when updateData holds its id; subclasses then take their
        /// requested values from it.
        /// </summary>
        public virtual bool UpdateAndAddToCart(Dictionary<uint, Dictionary<string, string>> updateData)
        {
            if (!updateData.ContainsKey((uint)Id))
                return false;

            LicenseManagerWindow.Instance.AddFeatureToCart(this);
            return true;
        }

        /// <summary>
        /// The XML text of update-request.xml: one element for each feature in the cart.
        /// </summary>
        public static string BuildXmlCart(IEnumerable<AbstractProductFeature> cart)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("updateRequest");
            doc.AppendChild(root);
            foreach (AbstractProductFeature feature in cart)
                root.AppendChild(feature.GetRequestXmlInformation(doc));
            return doc.OuterXml;
        }

        #endregion
    }
}
