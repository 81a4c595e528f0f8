/*
 * Holds a page's identity, version, timestamps and descriptive text as public mutable fields, with
 * no logic or validation.
 */
namespace App.Models
{
    using System;

    internal class PageSummary
    {
        public int Id;
        public string Name;
        public int Version;
        public DateTime CreatedAt;
        public DateTime UpdatedAt;
        public string Title;
        public string Author;
        public string Summary;
        public string Category;
        public string Url;
    }
}
