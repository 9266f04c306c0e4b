/*
 * Grid column: header title, bound property name, and an optional function that renders a row
 * object as text.
 */
using System;

namespace Jaldalia.Business.Models
{
    public class GridColumn
    {
        public string? Title { get; set; }

        public string? PropertyName { get; set; }

        public Func<object, string>? Template { get; set; }
    }
}
