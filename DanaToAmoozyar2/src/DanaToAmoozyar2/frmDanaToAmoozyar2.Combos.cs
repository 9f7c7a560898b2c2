using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DanaToAmoozyar2
{
    /// <summary>
    /// A combo that shows and returns the first of these members that the list bound to it has:
    /// the lists bound to one combo differ by grade (Dana years carry ID, Amoozyar years Serial,
    /// high-school Dana years TimeYear ...).
    /// </summary>
    internal class ListComboBox : ComboBox
    {
        private static readonly string[] ValueMembers = { "ID", "Serial", "TimeYear", "TimeDore", "MajorCode", "CourseID", "ClassNo", "GroupCode" };
        private static readonly string[] DisplayMembers = { "Caption", "Title", "Desc", "Description", "DisplayName", "Name", "Code" };

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(DataSource);
            DisplayMember = DisplayMembers.FirstOrDefault(name => properties.Find(name, false) != null) ?? string.Empty;
            ValueMember = ValueMembers.FirstOrDefault(name => properties.Find(name, false) != null) ?? string.Empty;
        }
    }
}
