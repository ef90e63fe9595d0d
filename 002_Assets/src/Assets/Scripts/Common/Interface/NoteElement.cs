/// <summary>
/// Implemented by elements that can return a DetailNote.Note.
/// </summary>
public interface NoteElement
{
    DetailNote.Note GetNote();
}
