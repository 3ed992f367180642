/*
 * Checks that ExpressionParser.Calc evaluates valid, empty and malformed formulas for a given X,
 * and that the parser's assembly embeds the compiled window1 markup.
 */
using System;
using System.Collections;
using System.Linq;
using System.Resources;
using Xunit;

namespace GraphViewer.Tests
{
    /// <summary>
    /// ExpressionParser keeps its compiled formula in static fields, so all tests stay in this one class.
    /// </summary>
    public class ExpressionParserTests
    {
        /// <summary>
        /// Calc_BerechnetDieFormel
        /// </summary>
        [Fact]
        public void Calc_BerechnetDieFormel()
        {
            Assert.Equal(9, ExpressionParser.Calc("X^2", 3));
            // Expects 4 for X = -2, so the negative value is squared as a whole rather than
            // negated after squaring.
            Assert.Equal(4, ExpressionParser.Calc("X^2", -2));
            // The third argument compares to 10 decimal places, which allows for floating-point
            // differences.
            Assert.Equal(Math.Sin(2), ExpressionParser.Calc("Sin(X)", 2), 10);
        }

        /// <summary>
        /// Calc_LeererOderFehlerhafterText
        /// </summary>
        [Fact]
        public void Calc_LeererOderFehlerhafterText()
        {
            Assert.Equal(4, ExpressionParser.Calc("X*X", 2));
            // Empty text is expected to evaluate to 0 rather than throw.
            Assert.Equal(0, ExpressionParser.Calc("", 2));
            Assert.Equal(0, ExpressionParser.Calc("X**", 2));
            Assert.ThrowsAny<Exception>(() => ExpressionParser.Calc("X**", 2));
        }

        /// <summary>
        /// Start_Window1IstImExe
        /// </summary>
        [Fact]
        public void Start_Window1IstImExe()
        {
            var assembly = typeof(ExpressionParser).Assembly;
            // WPF builds compiled XAML into the assembly's g.resources as lowercase BAML entries,
            // so the keys are read from that stream.
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream("GraphViewer.g.resources")))
                Assert.Contains("window1.baml", reader.Cast<DictionaryEntry>().Select(d => (string)d.Key));
        }
    }
}
