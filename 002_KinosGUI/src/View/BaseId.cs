namespace KinosGUI.View
{
    /// <summary>
    /// The base station whose extended identification card a BaseIdentity shows.
    /// </summary>
    public enum BaseId
    {
        Base1,
        Base2
    }
}
