namespace OMClient.SerializableForm
{
    /// <summary>
    /// To which day a shift that ends after midnight belongs (the items of ConfigShift's
    /// cbMapping, in this order).
    /// </summary>
    public enum E_MAPPING_SHIFT
    {
        ActualDay = 0,
        NextDay = 1
    }
}
