// Stand-in for the outside MersenneTwister utility: the MT19937 (32-bit) generator, written from
// the published algorithm (init_genrand, genrand_int32).
public class MersenneTwister
{
	const int N = 624;
	const int M = 397;
	const uint MatrixA = 0x9908b0dfU;
	const uint UpperMask = 0x80000000U;
	const uint LowerMask = 0x7fffffffU;

	readonly uint[] mt = new uint[N];
	int mti;

	// Seeded from the clock, so it differs between runs.
	public MersenneTwister() : this((uint)System.Environment.TickCount ^ (uint)System.DateTime.Now.Ticks)
	{
	}

	public MersenneTwister(uint seed)
	{
		mt[0] = seed;
		for (mti = 1; mti < N; mti++)
			mt[mti] = 1812433253U * (mt[mti - 1] ^ (mt[mti - 1] >> 30)) + (uint)mti;
	}

	// A number in [0, max).
	public uint NextUInt(uint max)
	{
		return GenRandInt32() % max;
	}

	uint GenRandInt32()
	{
		uint y;
		if (mti >= N)
		{
			int kk;
			for (kk = 0; kk < N - M; kk++)
			{
				y = (mt[kk] & UpperMask) | (mt[kk + 1] & LowerMask);
				mt[kk] = mt[kk + M] ^ (y >> 1) ^ ((y & 1) != 0 ? MatrixA : 0);
			}
			for (; kk < N - 1; kk++)
			{
				y = (mt[kk] & UpperMask) | (mt[kk + 1] & LowerMask);
				mt[kk] = mt[kk + (M - N)] ^ (y >> 1) ^ ((y & 1) != 0 ? MatrixA : 0);
			}
			y = (mt[N - 1] & UpperMask) | (mt[0] & LowerMask);
			mt[N - 1] = mt[M - 1] ^ (y >> 1) ^ ((y & 1) != 0 ? MatrixA : 0);
			mti = 0;
		}
		y = mt[mti++];
		y ^= y >> 11;
		y ^= (y << 7) & 0x9d2c5680U;
		y ^= (y << 15) & 0xefc60000U;
		y ^= y >> 18;
		return y;
	}
}
