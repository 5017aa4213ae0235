namespace Asset
{
    /// <summary>
    /// Base of the models read from an animation asset (images, timelines).
    /// </summary>
    public class Item
    {
    }
}
