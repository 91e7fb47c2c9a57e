namespace Obsaro
{
    /// <summary>
    /// Declares a void callback that takes a single DatasetItem argument.
    /// </summary>
    public delegate void DataSetItemValueChangeEventHandler(DatasetItem e);
}
