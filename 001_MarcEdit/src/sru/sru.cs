using System.Collections;

namespace sru
{
    /// <summary>
    /// The SRU client the search window uses: SearchRetrieve.SruClient under the name its callers
    /// give it. MainEntry stays null (the client gathers titles only), which the caller checks.
    /// </summary>
    public class sru : SearchRetrieve.SruClient
    {
        public ArrayList MainEntry;
    }
}
