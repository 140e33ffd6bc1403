/*
 * Exercises a BitSet of ten bits through the TestCase framework: Run opens a test case, calls six
 * tests in a fixed order, and closes it so the pass count is logged. Each test builds its own
 * fresh BitSet, so no test depends on bits left by another. A failed assert only marks the current
 * test failed, so later checks in the same test still run and every failure is logged.
 */
using UnityEngine;

public class TestBitSet : TestCase
{
    public override void Run()
    {
        this.BeginTestCase("BitSet");

        this.Construction();
        this.SetBit();
        this.Clear();
        this.SetRange();
        this.FlipBit();
        this.FlipRange();

        this.EndTestCase();
    }

    private void Construction()
    {
        this.BeginTest("Construction");

        var bitSet = new BitSet(10);
        this.AssertIsNotNull(bitSet);
        // Bits 0 and 9 are the first and last of the ten, so a new set is checked to start cleared
        // at both ends.
        this.AssertIsFalse(bitSet.GetBit(0));
        this.AssertIsFalse(bitSet.GetBit(9));

        this.EndTest();
    }

    private void SetBit()
    {
        this.BeginTest("Set Bits");

        var bitSet = new BitSet(10);
        bitSet.SetBit(4, true);
        this.AssertIsTrue(bitSet.GetBit(4));
        this.AssertIsFalse(bitSet.GetBit(0));
        this.AssertIsFalse(bitSet.GetBit(9));

        this.EndTest();
    }

    private void Clear()
    {
        this.BeginTest("Clear");

        var bitSet = new BitSet(10);
        bitSet.SetBit(0);
        bitSet.SetBit(9);
        bitSet.Clear();

        // Count bounds the loop, so every bit the set reports is checked after Clear, not only the
        // two that were set.
        for (var i = 0; i < bitSet.Count; ++i)
        {
            var bit = bitSet.GetBit(i);
            this.AssertIsFalse(bit, "ij=" + i.ToString());
        }

        bitSet.SetBit(9); // test past free store

        bitSet.Clear();
        for (var i = 0; i < bitSet.Count; ++i)
        {
            var bit = bitSet.GetBit(i);
            this.AssertIsFalse(bit, "ij=" + i.ToString());
        }

        this.EndTest();
    }

    private void SetRange()
    {
        this.BeginTest("Set Range");

        var bitSet = new BitSet(10);
        // The second argument is the full count, so all ten bits are set, then all cleared by the
        // matching call below.
        bitSet.SetRange(0, bitSet.Count, true);

        for (var i = 0; i < bitSet.Count; ++i)
        {
            var bit = bitSet.GetBit(i);
            this.AssertIsTrue(bit, "i=" + i.ToString());
        }

        bitSet.SetRange(0, bitSet.Count, false);
        for (var i = 0; i < bitSet.Count; ++i)
        {
            var bit = bitSet.GetBit(i);
            this.AssertIsFalse(bit, "i=" + i.ToString());
        }

        // The asserts below show the arguments are a start and a length: start 1 and length 8
        // cover bits 1 through 8, leaving bit 0 and bit 9 cleared.
        bitSet.SetRange(1, 8, true);
        this.AssertIsFalse(bitSet.GetBit(0));
        this.AssertIsTrue(bitSet.GetBit(1));
        this.AssertIsTrue(bitSet.GetBit(8));
        this.AssertIsFalse(bitSet.GetBit(9));

        // The indexer setter clears bits 2 and 3 directly; with the start-and-length reading,
        // SetRange(2, 2, false) then spans the same two bits.
        bitSet[2] = false;
        bitSet[3] = false;
        bitSet.SetRange(2, 2, false);
        this.AssertIsFalse(bitSet.GetBit(2));
        this.AssertIsFalse(bitSet.GetBit(3));

        this.EndTest();
    }

    private void FlipBit()
    {
        this.BeginTest("Flip Bit");

        var bitSet = new BitSet(10);
        bitSet.FlipBit(0);
        this.AssertIsTrue(bitSet.GetBit(0));

        // Test free store wrap
        bitSet.FlipBit(9);
        this.AssertIsTrue(bitSet.GetBit(9));

        // A second flip of bit 9 must restore false, showing a flip toggles rather than sets.
        bitSet.FlipBit(9);
        this.AssertIsFalse(bitSet.GetBit(9));

        this.EndTest();
    }

    private void FlipRange()
    {
        this.BeginTest("Flip Range");

        var bitSet = new BitSet(10);
        bitSet.SetRange(0, 10, true);
        // Flipping all ten set bits must clear them all; the second FlipRange below must set them
        // again, so the flip over a range is its own inverse.
        bitSet.FlipRange(0, 10);
        for (var i = 0; i < bitSet.Count; ++i)
        {
            var bit = bitSet.GetBit(i);
            this.AssertIsFalse(bit, "i=" + i.ToString());
        }

        bitSet.FlipRange(0, 10);
        for (var i = 0; i < bitSet.Count; ++i)
        {
            var bit = bitSet.GetBit(i);
            this.AssertIsTrue(bit, "i=" + i.ToString());
        }

        this.EndTest();
    }
}
