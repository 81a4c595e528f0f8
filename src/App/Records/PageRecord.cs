/*
 * Holds a page's identity, version, timestamps and text as public fields, with no logic of its
 * own.
 */
namespace App.Records
{
    using System;

    internal class PageRecord
    {
        public string Name;
        public int Id;
        public int Version;
        public string Title;
        public string Author;
        public DateTime CreatedAt;
        public DateTime UpdatedAt;
        public string Summary;
        /// <summary>
        /// The only field PageSummary lacks; the rest match it by name and type.
        /// </summary>
        public DateTime ExpiresAt;
        public string Category;
        public string Url;
    }
}
