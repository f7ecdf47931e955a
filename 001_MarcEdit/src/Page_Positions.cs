namespace MarcEdit
{
    /// <summary>
    /// One page of a paged file in the record editor: where the page starts and ends (byte
    /// offsets, or line indexes where the editor pages by lines). -1 means not yet known.
    /// </summary>
    public struct Page_Positions
    {
        public long start_position;
        public long end_position;

        public Page_Positions(long start, long end)
        {
            start_position = start;
            end_position = end;
        }
    }
}
