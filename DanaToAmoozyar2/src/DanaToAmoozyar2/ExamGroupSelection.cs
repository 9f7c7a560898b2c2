namespace DanaToAmoozyar2
{
    // The exam-group picker of the other grades: ExamGroupSelectionDabestan with the designer's labels (only the Dabestan grade relabels them).
    public class ExamGroupSelection : ExamGroupSelectionDabestan
    {
    }
}
