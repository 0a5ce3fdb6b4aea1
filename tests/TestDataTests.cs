/*
 * Checks TestData.GetQutTestData, which builds case objects from TestData attributes on a type's
 * methods, each carrying a scenario name, expected result and a JSON string of parameters. The
 * fixture classes put attributes on public, static, private and inherited methods, plus one
 * truncated JSON string. The tests assert which scenarios come back, and that bad JSON throws a
 * JsonException.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Xunit;

namespace ReferenceTypeAttribute.Tests
{
    /// <summary>
    /// Only First and Second are expected back, because the test excludes the static and private
    /// methods.
    /// </summary>
    public class TwoMethods
    {
        [TestData("First", 1, "{'FirstParam':1,'SecondParam':0}")]
        public void First() { }

        [TestData("Second", 2, "{'FirstParam':2,'SecondParam':0}")]
        public void Second() { }

        [TestData("Static", 3, "{'FirstParam':3,'SecondParam':0}")]
        public static void Static() { }

        [TestData("Private", 4, "{'FirstParam':4,'SecondParam':0}")]
        private void Private() { }
    }

    /// <summary>
    /// Inherits the four attributed methods, but only Own, declared here, is expected.
    /// </summary>
    public class Derived : TwoMethods
    {
        [TestData("Own", 5, "{'FirstParam':5,'SecondParam':0}")]
        public void Own() { }
    }

    public class MalformedJson
    {
        /// <summary>
        /// The JSON stops after a property name, so parsing it must fail.
        /// </summary>
        [TestData("Broken", 0, "{'FirstParam':")]
        public void Broken() { }
    }

    public class TestDataTests
    {
        // The calls Program.Main makes, without its Console.ReadKey.
        [Fact]
        public void AddNumberCasesGiveTrueFalseTrue()
        {
            List<TestData> cases = new TestData().GetQutTestData<AttributeData>(new AttributeData());

            Assert.Equal(new[] { "1stNegativeNo", "FailCase", "PositiveNo" }, cases.Select(c => c.Scenario));
            Assert.Equal(new[] { 5, -3, 12 }, cases.Select(c => c.ExpectedResult));
            Assert.Equal(new[] { -4, -8, 10 }, cases.Select(c => c.ParamInput.FirstParam));
            Assert.Equal(new[] { 9, 4, 2 }, cases.Select(c => c.ParamInput.SecondParam));
            // The middle case pairs -8 and 4 with an expected -3, and its comparison must come out
            // false.
            Assert.Equal(new[] { true, false, true }, cases.Select(c => c.ExpectedResult.Equals(new AttributeData().AddNumber(c.ParamInput.FirstParam, c.ParamInput.SecondParam))));
        }

        [Fact]
        public void CasesOfEveryDeclaredPublicInstanceMethodAreRead()
        {
            List<TestData> cases = new TestData().GetQutTestData<TwoMethods>(new TwoMethods());
            // Sorted so the test does not depend on the order the methods come back in.
            Assert.Equal(new[] { "First", "Second" }, cases.Select(c => c.Scenario).OrderBy(s => s));

            Assert.Equal(new[] { "Own" }, new TestData().GetQutTestData<Derived>(new Derived()).Select(c => c.Scenario));
        }

        [Fact]
        public void MalformedJsonThrowsWhenAttributesAreRead()
        {
            // ThrowsAny also accepts subclasses such as JsonReaderException.
            Assert.ThrowsAny<JsonException>(() => new TestData().GetQutTestData<MalformedJson>(new MalformedJson()));
        }
    }
}
