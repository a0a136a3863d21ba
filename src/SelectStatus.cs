/// <summary>
/// Answers a SelectHint callback gets; the short PushSelectHint uses OK for yes.
/// </summary>
public enum SelectStatus
{
    Yes,
    No,
    OK
}
