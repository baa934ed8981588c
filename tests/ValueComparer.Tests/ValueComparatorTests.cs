/*
 * Checks ValueComparator output strings for equal graphs, a null nested object, a collection of
 * simple values and a self-referencing graph cut off by depth. Another check runs the sample
 * program and confirms that its printed result is the compact form of its formatted one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using SampleOfUsage.SampleClasses;
using Xunit;
namespace ValueComparer.Tests
{
    public class ValueComparatorTests
    {
        [Fact]
        public void SampleProgramPrintsTheFormattedMessageWithoutWhitespace()
        {
            var output = new StringWriter();
            // Output and input are redirected before the sample's entry point runs, so its printed
            // text can be read back and any read from input gets an empty reader.
            Console.SetOut(output);
            Console.SetIn(new StringReader(""));
            Assembly.Load("SampleOfUsage").EntryPoint.Invoke(null, new object[] { new string[0] });
            // The split gives at most four parts, so everything after the third newline stays
            // together in lines[3].
            var lines = output.ToString().Split('\n', 4);
            Assert.Equal("compareString:", lines[0]);
            // The text after the first colon in lines[3], with the whitespace between tags
            // removed, must match lines[1].
            Assert.Equal(Regex.Replace(lines[3].Split(':')[1].Trim(), @">\s+<", "><"), lines[1]);
        }

        [Fact]
        public void ObjectsEqualByValueGiveAnEmptyString()
        {
            var oldPerson = new Person("a") { Mother = new Person { Age = 45 }, Children = new List<Person> { new Person() } };
            var newPerson = new Person("b") { Mother = new Person { Age = 45 }, Children = new List<Person> { new Person() } };
            Assert.Equal("", new ValueComparator(100).GetComparingString(oldPerson, newPerson));
        }

        [Fact]
        public void NestedObjectNullOnOneSideIsWrittenInFull()
        {
            var oldPerson = new Person { Fother = new Person { FirstName = "Mike" } };
            // Fother is null in the new person, so the old Fother is written whole under a Person
            // element and NewValue stays empty. Age 0 is kept because only null properties are
            // dropped.
            Assert.Equal(
                "<Person><Fother><OldValue><Person><Age>0</Age><FirstName>Mike</FirstName></Person></OldValue><NewValue /></Fother></Person>",
                new ValueComparator(100).GetComparingString(oldPerson, new Person()));
        }

        [Fact]
        public void CollectionOfSimpleValuesThatDiffersIsWrittenInFull()
        {
            // The null item becomes an empty Null element, and the type name Object[] is encoded
            // because brackets are not valid in XML names.
            Assert.Equal(
                "<Object_x005B__x005D_><OldValue><Int32>1</Int32><Null /></OldValue><NewValue><Int32>1</Int32></NewValue></Object_x005B__x005D_>",
                new ValueComparator(100).GetComparingString(new object[] { 1, null }, new object[] { 1 }));
        }

        [Fact]
        public void SelfReferencingGraphStopsAtTheGivenDepth()
        {
            var oldPerson = new Person { Age = 1 };
            oldPerson.Children = new List<Person> { oldPerson };
            var newPerson = new Person();
            newPerson.Children = new List<Person> { newPerson };
            // With depth 3, Children is compared at 2 and each list item is rendered at 1. That
            // item's own Children list is rendered at 0 and comes out empty, which stops the
            // self-reference.
            Assert.Equal(
                "<Person><Age><OldValue>1</OldValue><NewValue>0</NewValue></Age><Children><OldValue><Person><Age>1</Age><Children /></Person></OldValue><NewValue><Person><Age>0</Age><Children /></Person></NewValue></Children></Person>",
                new ValueComparator(3).GetComparingString(oldPerson, newPerson));
        }
    }
}
