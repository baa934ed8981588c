/*
 * Mutable sample type whose Fother, Mother and Children properties hold further Person objects, so
 * one instance forms a small tree for comparison.
 */
using System.Collections.Generic;
namespace SampleOfUsage.SampleClasses
{
    public class Person
    {
        public Person(string privatePersonalData)
        {
            // The value is only stored; no property or method exposes it.
            _privatePersonalData = privatePersonalData;
        }
        public Person()
        {
        }

        public int Age { get; set; }
        public List<Person> Children { get; set; }
        public string FirstName { get; set; }
        public Person Fother { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public Person Mother { get; set; }

        private string _privatePersonalData;
    }
}
