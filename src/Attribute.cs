/*
 * Attaches test cases to methods as attributes, each holding a scenario name, an expected integer
 * and a JSON string turned into two integer parameters. Main gathers every TestData attribute on
 * the declared public instance methods of AttributeData through reflection. It then calls
 * AddNumber with each parameter pair and prints whether the sum equals the expected value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;

namespace ReferenceTypeAttribute
{
    /// <summary>
    /// AllowMultiple = true lets one method carry several TestData cases, as AddNumber does with
    /// three.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class TestData : Attribute
    {
        private string _scenario;
        private int _exResult;
        private ParamValue _paramInput;

        public string Scenario
        {
            get
            {
                return _scenario;
            }

            set
            {
                _scenario = value;
            }
        }

        public int ExpectedResult
        {
            get
            {
                return _exResult;
            }

            set
            {
                _exResult = value;
            }
        }

        public ParamValue ParamInput
        {
            get
            {
                return _paramInput;
            }
            set
            {
                _paramInput = value;
            }
        }

        public TestData(String tScenario, int expectedResult, String paramInput)
        {
            _scenario = tScenario;
            _exResult = expectedResult;
            // Json.NET accepts the single-quoted JSON used below; a property missing from the
            // string leaves that parameter at zero.
            _paramInput = JsonConvert.DeserializeObject<ParamValue>(paramInput);
        }

        public TestData()
        {

        }
        /// <summary>
        /// Only the type argument T is inspected. Inherited and static methods are left out, and
        /// the order of the results follows reflection's method and attribute order.
        /// </summary>
        public List<TestData> GetQutTestData<T>(T baseType)
        {
            List<TestData> attribute = new List<TestData>();
            Type objType = typeof(T);
            MethodInfo[] methodInfos = objType.GetMethods(BindingFlags.DeclaredOnly |
                                                            BindingFlags.Instance |
                                                            BindingFlags.Public);
            foreach (MethodInfo methodInfo in methodInfos)
            {
                attribute.AddRange(methodInfo.GetCustomAttributes(typeof(TestData), false).Cast<TestData>());
            }
            return attribute;
        }
    }
    public class ParamValue
    {
        private int _firstParam;
        private int _secondParam;

        public int FirstParam
        {
            get
            {
                return _firstParam;
            }

            set
            {
                _firstParam = value;
            }
        }

        public int SecondParam
        {
            get
            {
                return _secondParam;
            }

            set
            {
                _secondParam = value;
            }
        }
    }

    public class AttributeData
    {
        /// <summary>
        /// Traced: -4 + 9 = 5 and 10 + 2 = 12 match, while -8 + 4 = -4 differs from -3, so FailCase
        /// prints False.
        /// </summary>
        [TestData("1stNegativeNo", 5, "{'FirstParam':-4,'SecondParam':9}")]
        [TestData("FailCase", -3, "{'FirstParam':-8,'SecondParam':4}")]
        [TestData("PositiveNo", 12, "{'FirstParam':10,'SecondParam':2}")]
        public int AddNumber(int firstParam, int secondParam)
        {
            return (firstParam + secondParam);
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            // Counts cases from 1 for display only.
            int iTestCase = 1;
            List<TestData> testData = new TestData().GetQutTestData<AttributeData>(new AttributeData());
            foreach (var item in testData)
            {
                Console.WriteLine("Test Case = {0}", iTestCase);
                Console.WriteLine("ExpectedResult={0}, InputParam 1st={1}, 2nd={2}",
                    item.ExpectedResult, item.ParamInput.FirstParam, item.ParamInput.SecondParam);
                // Each case runs AddNumber on a new AttributeData and prints True or False.
                Console.WriteLine("Result ={0}\n", item.ExpectedResult.Equals((new AttributeData()).AddNumber(item.ParamInput.FirstParam, item.ParamInput.SecondParam)));
                iTestCase++;
            }
            // Keeps the console window open until a key is pressed.
            Console.ReadKey();
        }
    }
}
