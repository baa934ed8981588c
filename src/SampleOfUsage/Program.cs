/*
 * Builds two Person objects with nested parents and children, compares them with a
 * ValueComparator, and prints the resulting string. It then prints a fixed XML sample and waits
 * for Enter before exiting. Only the comparator's output comes from the objects; the XML text is a
 * literal and is not produced or checked by any code here.
 */
using System;
using System.Collections.Generic;
using SampleOfUsage.SampleClasses;
using ValueComparer;
namespace SampleOfUsageXml
{
    class Program
    {

        static void Main(string[] args)
        {
            // The constructor string goes into Person's private field, while the initializer sets
            // the public properties, nesting two parent Person objects and a one-entry Children
            // list.
            var Person1 = new Person("Bob likes himself")
            {
                Age = 20,
                FirstName = "Bob",
                LastName = "Smith",
                Fother=new Person()
                {
                    Age = 50,
                    FirstName="Mike",
                    LastName = "Smith"
                },
                Mother = new Person()
                {
                    Age = 45,
                    FirstName = "Alla",
                    LastName="Smith"
                },
                Children = new List<Person>()
                {
                    new Person()
                    {
                        Age = 2,
                        FirstName="Kate",
                        LastName="Smith"
                    }
                }
            };

            // Against Person1 this differs in Age (20 vs 27), in every Fother property, and in
            // Children (one entry vs two), while FirstName, LastName and the whole Mother match
            // field for field.
            var Person2 = new Person("Bob dont likes anybody")
            {
                Age = 27,
                FirstName = "Bob",
                LastName = "Smith",
                Fother = new Person()
                {
                    Age = 44,
                    FirstName = "Cris",
                    LastName = "Anderson"
                },
                Mother = new Person()
                {
                    Age = 45,
                    FirstName = "Alla",
                    LastName="Smith"
                },
                Children = new List<Person>()
                {
                    new Person()
                    {
                        Age = 2,
                        FirstName="Danna",
                        LastName="Anderson"
                    },
                     new Person()
                    {
                        Age = 2,
                        FirstName="Samanta",
                        LastName="Anderson"
                    }
                }
            };
            var comparator = new ValueComparator(100);

            // Person1 is passed first and Person2 second; in the XML sample below, OldValue holds
            // Person1's values and NewValue holds Person2's.
            var compareString = comparator.GetComparingString(Person1, Person2);
            Console.WriteLine("compareString:");
            Console.WriteLine(compareString);
            Console.WriteLine();
            Console.WriteLine("in format stile:");
            // The sample lists only Age, Children and Fother, the members that differ between the
            // two objects. Children appears as whole old and new lists, while Fother is broken
            // down per property.
            var historyMessage= @"<Person>
	<Age>
		<OldValue>20</OldValue>
		<NewValue>27</NewValue>
	</Age>
	<Children>
		<OldValue>
			<Person>
				<Age>2</Age>
				<FirstName>Kate</FirstName>
				<LastName>Smith</LastName>
			</Person>
		</OldValue>
		<NewValue>
			<Person>
				<Age>2</Age>
				<FirstName>Danna</FirstName>
				<LastName>Anderson</LastName>
			</Person>
			<Person>
				<Age>2</Age>
				<FirstName>Samanta</FirstName>
				<LastName>Anderson</LastName>
			</Person>
		</NewValue>
	</Children>
	<Fother>
		<Age>
			<OldValue>50</OldValue>
			<NewValue>44</NewValue>
		</Age>
		<FirstName>
			<OldValue>Mike</OldValue>
			<NewValue>Cris</NewValue>
		</FirstName>
		<LastName>
			<OldValue>Smith</OldValue>
			<NewValue>Anderson</NewValue>
		</LastName>
	</Fother>
</Person>";
            Console.WriteLine(historyMessage);
            // Keeps the console window open until Enter is pressed.
            Console.ReadLine();

        }
    }
}
