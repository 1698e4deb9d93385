namespace DRADAVAN
{
    //****************************************************************************************************
    // Enumerations shared by the library and the program
    //****************************************************************************************************

    /// <summary>
    /// How XML.XML_GetNodeText takes the text out of a node.
    /// </summary>
    public enum XmlNodeTextOption
    {
        XNTO_Default,
        XNTO_FirstText,
        XNTO_AllText,
        XNTO_InnerText,
        XNTO_InnerXml,
        XNTO_FirstChildValue,
        XNTO_FirstChildInnerText,
        XNTO_FirstChildInnerXml
    }

    /// <summary>
    /// The logbook formats LogManager tells apart by their table names.
    /// </summary>
    public enum LogType
    {
        ERROR,
        HRD5,
        N1MM,
        DXLAB,
        PRIRENIA
    }

    /// <summary>
    /// The outcome of a database call.
    /// </summary>
    public enum DatabaseError
    {
        OK,
        FileNotFound,
        OpenError,
        CloseError,
        QueryError,
        UnknownError
    }
}
