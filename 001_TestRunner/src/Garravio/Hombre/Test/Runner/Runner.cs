/*
 * Builds TestOM nodes by hand and prints each one's Structure, string form and Dump to the
 * console. It sets and then nulls the child of an optional node and of a selection node, fills a
 * list node by appending three children and replacing one by index, and gives a sequence node two
 * children. It then turns the list node into XML text, loads that into an XmlDocument and rebuilds
 * a node from the root element. Finally it lists the specification's structures and modules and
 * parses a fixed string. Later steps reuse nodes built earlier, so the order matters.
 */
using System;
using TestOM;

namespace Garravio.Hombre.Test.Runner {
	class Runner {
		static void Main(string[] args) => Run();

		private static  void Run() {
		    var fooNode = new TestOM.Module1.FooNode {
		        Text = "Foo"
		    };
		    var barNode= new TestOM.Module1.BarNode {
		        Text = "bar"
		    };
		    var bazNode = new TestOM.Module1.BazNode {
		        Text = "BAZ"
		    };

		    Console.WriteLine(barNode.Structure);
            var fooOptNode = new TestOM.Module1.FooOptNode();
            fooOptNode.SetChild(fooNode);
            Console.WriteLine(fooOptNode.Structure);

		    var line = fooNode.ToString();

            Console.WriteLine(line);
            Console.WriteLine(fooOptNode.ToString());
            Console.WriteLine(fooOptNode.Structure);
            Console.WriteLine(fooOptNode.Dump());

            // Dumping again after passing null lets the output be compared with the dump taken
            // while fooNode was the child.
            fooOptNode.SetChild(null);
            Console.WriteLine(fooOptNode.Dump());

            // Selection & Structure
            var sel = new TestOM.Module1.FooOrBarOrBazNode();
            sel.SetChildAs_1_bar(barNode);
            Console.WriteLine(sel.Structure);
            Console.WriteLine(sel.Dump());
            sel.SetChild(null);
            Console.WriteLine(sel.Dump());

            var fooListNode = new TestOM.Module1.FooListNode();
            fooListNode.AppendChild(new TestOM.Module1.FooNode());
            fooListNode.AppendChild(new TestOM.Module1.FooNode());
            fooListNode.AppendChild(new TestOM.Module1.FooNode());
            // Indexes start at zero, so only the first two of the three appended nodes get Text
            // here, and the third keeps none.
            fooListNode.GetChild(0).Text = "foo";
            fooListNode.GetChild(1).Text = "Foo";
            TestOM.Module1.FooNode tempFooNode = new TestOM.Module1.FooNode { Text = "foo" };
            // Index 1 is handed a new node, so the Text "Foo" set on the previous line belongs to
            // a node passed over here.
            fooListNode.SetChild(1, tempFooNode);

            Console.WriteLine(fooListNode.Structure);
            Console.WriteLine(fooListNode.Dump());

            // sequence
            var fooBarNode = new TestOM.Module1.FooBarNode();
            fooBarNode.SetChild_0_foo(new TestOM.Module1.FooNode());
            fooBarNode.SetChild_1(new TestOM.Module1.BarNode());
            fooBarNode.GetChild_0_foo().Text = "Foo";
            fooBarNode.GetChild_1().Text = "bar";
            Console.WriteLine(fooBarNode.Structure);
            Console.WriteLine(fooBarNode.Dump());

            Console.WriteLine("Hello World!");

            Console.WriteLine(fooListNode.GenerateXmlString());
            Console.WriteLine(fooBarNode.GenerateXmlString());

            // Structure.ReplicateXmlElement
            {
                string fooListNodeXmlString = fooListNode.GenerateXmlString();
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml(fooListNodeXmlString);
                // The root element of the loaded XML goes to the list node's own Structure, so the
                // rebuilt node's Dump can be checked against the one printed earlier.
                var repNode = fooListNode.Structure.ReplicateXmlElement(doc.DocumentElement);
                Console.WriteLine(repNode.Dump());
            }

            TestOMSpecification spec = TestOMSpecification.SPEC;
            foreach (var structure in spec.GetStructures()) {
                Console.WriteLine(structure); 
            }
            foreach (var module in spec.GetModules()) {
                Console.WriteLine(module); 
            }
            var input = new Garravio.Hombre.Library.Features.Parsing.Scanner.StringInput("fooBarFooBarfooBarfooBarFooBar");
            // The structure is looked up by its Type, and the input has five "fooBar" pieces in
            // mixed case: fooBar, FooBar, fooBar, fooBar, FooBar.
            var result = spec.LookupStructure(typeof(TestOM.Module1.FooBarListStructure)).Parse(input);
            Console.WriteLine(result.Dump());
        }
    }
}
