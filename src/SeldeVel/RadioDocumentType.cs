namespace SeldeVel
{
    /// <summary>
    /// The kinds of template the program opens.
    /// </summary>
    public enum RadioDocumentType
    {
        QSL,
        Envelope
    }
}
