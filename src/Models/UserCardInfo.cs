namespace QuaroFen.Tortenix.DbProvider.Models
{
    /// <summary>
    /// Description of a smart card for the current user. 
    /// It is an extension of the DefaultCardInfo and serves the purpose to
    /// be in a seperate table. Redundant information is avoided
    /// </summary>
    public class UserCardInfo: DefaultCardInfo
    {
    }
}
