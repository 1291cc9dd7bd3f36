// Stand-in for the SCADA runtime's type: one input value and the output that a discrete rule gives for it.
using Krug.Tools;

namespace Krug.GraphicEngine.Algorithms
{
    public class InOutValuePair
    {
        public InOutValuePair(AttributeValue input, AttributeValue output)
        {
            Input = input;
            Output = output;
        }

        public AttributeValue Input { get; set; }
        public AttributeValue Output { get; set; }
    }
}
