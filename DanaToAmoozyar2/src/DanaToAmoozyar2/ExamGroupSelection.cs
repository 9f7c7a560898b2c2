namespace DanaToAmoozyar2
{
    // The exam-group picker of the other grades: the form that ExamGroupSelectionDabestan was cloned from (its labels are the designer's; only the Dabestan grade relabels them).
    public class ExamGroupSelection : ExamGroupSelectionDabestan
    {
    }
}
