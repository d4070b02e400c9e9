/*
 * Checks that an address map keys objects by reference identity. Two equal but distinct strings
 * get different addresses, and a released address no longer resolves.
 */
using System.Text;
using Intuit.Dalvevik.Map.Address;
using Xunit;

namespace Client.Tests.Map
{
    public class AddressMapTests
    {
        [Fact]
        public void AddressMap_RoundTripsByIdentity_AndForgetsReleased()
        {
            AddressMap<object> map = new AddressMap<object>();
            object first = "same";
            // Copying the characters builds a separate string instance, so second equals first by
            // value but not by reference.
            object second = new string("same".ToCharArray());

            string address = map.GetAddress(first);
            Assert.Equal(address, map.GetAddress(first));
            Assert.NotEqual(address, map.GetAddress(second));
            Assert.Same(first, map.GetObject(address));

            Assert.True(map.ReleaseObject(address));
            Assert.Null(map.GetObject(address));
            Assert.False(map.ReleaseObject(first));
            Assert.True(map.ReleaseObject(second));
        }
    }
}
