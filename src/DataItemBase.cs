/// <summary>
/// Marker base of the rows that data modules hold.
/// </summary>
public abstract class DataItemBase
{
}
