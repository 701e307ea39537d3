// Stand-in for the small Perlin-noise helper (Util.Noise) the camera shake uses: gradient (Perlin) noise in 3D, scaled to 0..1.
namespace Util
{
	public static class Noise
	{
		static readonly int[] p = MakePermutation();

		static int[] MakePermutation()
		{
			int[] perm = new int[256];
			for (int i = 0; i < 256; i++) perm[i] = i;
			System.Random rng = new System.Random(1234);
			for (int i = 255; i > 0; i--)
			{
				int j = rng.Next(i + 1);
				int t = perm[i]; perm[i] = perm[j]; perm[j] = t;
			}
			int[] table = new int[512];
			for (int i = 0; i < 512; i++) table[i] = perm[i & 255];
			return table;
		}

		/// <summary>Smooth noise at (x, y, z): 0.5 at integer points, within 0..1, continuous.</summary>
		public static float GetNoise(double x, double y, double z)
		{
			int X = (int)System.Math.Floor(x) & 255, Y = (int)System.Math.Floor(y) & 255, Z = (int)System.Math.Floor(z) & 255;
			x -= System.Math.Floor(x); y -= System.Math.Floor(y); z -= System.Math.Floor(z);
			double u = Fade(x), v = Fade(y), w = Fade(z);
			int a = p[X] + Y, aa = p[a] + Z, ab = p[a + 1] + Z;
			int b = p[X + 1] + Y, ba = p[b] + Z, bb = p[b + 1] + Z;
			double n = Lerp(w,
				Lerp(v, Lerp(u, Grad(p[aa], x, y, z), Grad(p[ba], x - 1, y, z)),
				        Lerp(u, Grad(p[ab], x, y - 1, z), Grad(p[bb], x - 1, y - 1, z))),
				Lerp(v, Lerp(u, Grad(p[aa + 1], x, y, z - 1), Grad(p[ba + 1], x - 1, y, z - 1)),
				        Lerp(u, Grad(p[ab + 1], x, y - 1, z - 1), Grad(p[bb + 1], x - 1, y - 1, z - 1))));
			double r = (n + 1.0) * 0.5;
			return (float)(r < 0 ? 0 : r > 1 ? 1 : r);
		}

		static double Fade(double t) { return t * t * t * (t * (t * 6 - 15) + 10); }
		static double Lerp(double t, double a, double b) { return a + t * (b - a); }

		/// <summary>Dot product of (x, y, z) with one of 12 edge gradients picked by hash.</summary>
		static double Grad(int hash, double x, double y, double z)
		{
			switch (hash % 12)
			{
				case 0: return x + y;
				case 1: return -x + y;
				case 2: return x - y;
				case 3: return -x - y;
				case 4: return x + z;
				case 5: return -x + z;
				case 6: return x - z;
				case 7: return -x - z;
				case 8: return y + z;
				case 9: return -y + z;
				case 10: return y - z;
				default: return -y - z;
			}
		}
	}
}
