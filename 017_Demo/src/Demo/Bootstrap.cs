/*
 * Worker derives from ServiceBase and implements its nested IService; it prints a DataBox built
 * from 1234, prints lines about a given service, sums integers and returns a fixed string from
 * ToString. Adjuster overrides CalcBase.Adjust to return b + i minus 100.
 */
using A;

namespace Demo
{
    internal class Worker : ServiceBase, ServiceBase.IService
    {
        /// <summary>
        /// Private, so only code inside Worker can create an instance; i goes straight to the base
        /// constructor.
        /// </summary>
        private Worker(int i) : base(i)
        {
        }

        private void AdditionalMethod() => System.Console.WriteLine("additionalMethod() called.");

        /// <summary>
        /// In the default unchecked context, a sum past int.MaxValue wraps to a negative value.
        /// </summary>
        public int Add(int i, int j) => i + j;

        private void ShowDataBox()
        {
            ServiceBase.DataBox box = new ServiceBase.DataBox(1234);
            System.Console.WriteLine("nt.pData = {0}", (object)box.A);
        }

        public override void Describe(ServiceBase service)
        {
            System.Console.WriteLine("UseSimpleLib::publicVirtualMethodTest()");
            System.Console.WriteLine("st.Which = {0}", (object)service.a());
        }

        /// <summary>
        /// Both arguments are ignored; the result is always 123.
        /// </summary>
        private int Evaluate(Payload payload, Payload.Marker marker) => 123;

        public override string ToString() => "huisinro";

        private class Payload
        {
            private int value;
            private Payload next;

            public Payload()
            {
            }

            public class Marker
            {
                private Marker next;

                public Marker()
                {
                }
            }
        }
    }

    internal class Adjuster : CalcBase
    {
        /// <summary>
        /// For example, Adjust(150, 20) gives 70; any b + i below 100 gives a negative result.
        /// </summary>
        public override int Adjust(int b, int i) => b + i - 100;

        public Adjuster()
        {
        }
    }
}
