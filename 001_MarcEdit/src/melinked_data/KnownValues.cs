/*
 * Holds one string constant per VIAF source, so callers can pass a named code instead of a
 * literal. Each value is the short lowercase code itself, and the class has no state or behavior.
 */
namespace melinked_data
{
    /// <summary>
    /// VIAF source codes a heading match can be limited to (BuildLinks' VIAFINDEX option).
    /// </summary>
    public static class KnownValues
    {
        /// <summary>
        /// These are const, so each value is copied into calling assemblies when they are compiled.
        /// Changing a value here takes effect there only after those callers are rebuilt.
        /// </summary>
        public const string VIAF_INDEX_HUNGARY = "nszl";
        public const string VIAF_INDEX_ISNI = "isni";
        public const string VIAF_INDEX_JAPAN_NDL = "ndl";
        public const string VIAF_INDEX_ISRAEL = "nli";
        public const string VIAF_INDEX_ITALY = "iccu";
        public const string VIAF_INDEX_LATVIA = "lnb";
        public const string VIAF_INDEX_LEBANNON = "lnl";
        public const string VIAF_INDEX_LC_NACO = "lc";
        public const string VIAF_INDEX_NETHERLANDS = "nta";
        public const string VIAF_INDEX_NORWAY = "bibsys";
        public const string VIAF_INDEX_PERSEUS = "perseus";
        public const string VIAF_INDEX_POLAND_NATIONAL_LIBRARY = "plwabn";
        public const string VIAF_INDEX_POLAND_NUKAT = "nukat";
        public const string VIAF_INDEX_PORTUGAL = "ptbnp";
        public const string VIAF_INDEX_SINGAPORE = "nlb";
        public const string VIAF_INDEX_SPAIN = "bne";
        public const string VIAF_INDEX_SWEDEN = "selibr";
        public const string VIAF_INDEX_SWISS_NATIONAL_LIBRARY = "swnl";
        public const string VIAF_INDEX_SYRIAC = "syriac";
        public const string VIAF_INDEX_SWISS_RERO = "rero";
        public const string VIAF_INDEX_RUSSIA = "nlr";
        public const string VIAF_INDEX_VATICAN = "bav";
        public const string VIAF_INDEX_WIKIPEDIA = "wkp";
        public const string VIAF_INDEX_XA = "xa";
        public const string VIAF_INDEX_XR = "xr";
    }
}
