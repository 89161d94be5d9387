/// <summary>
/// Implemented per platform to put text on the clipboard.
/// </summary>
public interface IClipboardService
{
    #region Methods

    /// <summary>
    /// Copies to clip board.
    /// </summary>
    /// <param name="IN_text">I n_text.</param>
    void CopyToClipBoard(string IN_text);
    #endregion
}
