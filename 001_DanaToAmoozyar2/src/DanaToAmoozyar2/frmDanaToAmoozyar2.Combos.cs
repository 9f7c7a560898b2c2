using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LinqDana;
using PajooheshConvert;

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

    public partial class frmDanaToAmoozyar2
    {
        private void cbDAmoozerPishBinyTalaar_SelectedValueChanged(object c, EventArgs e)
        {
            // The exam groups of the chosen year; the empty row leaves the grid empty and off.
            if (cbDAmoozerPishBinyTalaar.SelectedIndex <= 0) { dgvDAmozerGhTkol.DataSource = null; dgvDAmozerGhTkol.Enabled = false; return; }
            dgvDAmozerGhTkol.DataSource = LinqDana.AmoozyarManager.ExamGroupsYear(Convert.ToInt64(cbDAmoozerPishBinyTalaar.SelectedValue), false);
            dgvDAmozerGhTkol.Enabled = true;
        }

        // FillComboBoxes calls these after choosing each year; nothing in the project names a
        // list or grid that these years fill, so they have nothing to do.
        private void DHSalt_SelectedValueChanged(object c, EventArgs e) { }
        private void cbDHsSaltGradesExar_SelectedValueChanged(object c, EventArgs e) { }
        private void cbDHPYearTalar_SelectedValueChanged(object c, EventArgs e) { }
        private void cbAmoozSal_SelectedValueChanged(object c, EventArgs e) { }
        private void cbAmoozGrd_SelectedValueChanged(object c, EventArgs e) { }
        private void cbDAmoozConfirmGrd_SelectedValueChanged(object c, EventArgs e) { }
        private void cbPGNYearFarm_SelectedValueChanged(object c, EventArgs e) { }
        private void cbPGNDabestanYearFarm_SelectedValueChanged(object c, EventArgs e) { }
        private void cbPGNGheleTalarYearHFarm_SelectedValueChanged(object c, EventArgs e) { }
        private void cbPGNDabestanGheleYearFarm_SelectedValueChanged(object c, EventArgs e) { }
        private void cbPGNGradYear_SelectedValueChanged(object c, EventArgs e) { }
        private void cbDPGradExam_SelectedValueChanged(object c, EventArgs e) { }
        private void cbPGNPishBinyYear_SelectedValueChanged(object c, EventArgs e) { }
        private void cbPGNGhTalarYear_SelectedValueChanged(object c, EventArgs e) { }
        private void cbPGNConfirmGhTalarYear_SelectedValueChanged(object c, EventArgs e) { }
        private void cbGNCoursesType_SelectedValueChanged(object c, EventArgs e) { }
        private void dcbGNGhTalarDan_SelectedValueChanged(object c, EventArgs e) { }
        private void cbGNConfirmGrdDan_SelectedValueChanged(object c, EventArgs e) { }
        private void cbGNSalAmoozyar_SelectedValueChanged(object c, EventArgs e) { }
        private void cbDAmoozerGhTalarYear_SelectedValueChanged(object c, EventArgs e) { }
        private void dcbDAmoozerConfirmGrdGhTalar_SelectedValueChanged(object c, EventArgs e) { }
    }
}
