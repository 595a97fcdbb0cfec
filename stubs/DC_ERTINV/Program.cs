// Plain stand-in for the DC_ERTINV inversion solver: no real inversion, reference model or
// optimum-array search. It reads DC_ERTINV.in and the *.D files (lines "x depth resistivity")
// that it names; each iteration smooths every model's log10 resistivity towards its neighbours'
// mean by the Lagrangian weight, prints its number and RMS and appends them to the .inf file.
// At the end it writes the .dat and .mod files that the program draws.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

static class Solver
{
    class Model
    {
        public double[] X, Z, Data, M;
        public int Width;
    }

    // A file that cannot be read, or an output that is gone with the program that started the
    // solver, ends the run with a message and no results.
    static int Main(string[] args)
    {
        try
        {
            Run(args[0]);
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("DC_ERTINV: " + e.Message);
            return 1;
        }
    }

    static void Run(string parameters)
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        string[] lines = File.ReadAllLines(parameters);
        Func<string, string> after = head => lines[Array.FindIndex(lines, l => l.StartsWith(head)) + 1];
        int fileList = Array.FindIndex(lines, l => l.StartsWith("$number_of_files"));
        int files = int.Parse(lines[fileList + 1]);
        int results = Array.IndexOf(lines, "$Inversion_results_file");
        string inf = lines[results + 1], dat = lines[results + 2], mod = lines[results + 3];
        int iterations = int.Parse(after("$Max_iterations"));
        double weight = double.Parse(after("$Lagrangian"));
        int invType = int.Parse(after("$Inv_type"));

        List<Model> models = new List<Model>();
        for (int f = 0; f < files; f++)
            models.Add(Read(lines[fileList + 2 + f].Split(' ')[0]));

        double rms = Rms(models);
        for (int k = 1; k <= iterations; k++)
        {
            foreach (Model m in models)
                m.M = Smooth(m.M, m.Width, weight);
            rms = Rms(models);
            Console.WriteLine("Iteration {0} RMS {1:F4}", k, rms);
            File.AppendAllText(inf, String.Format("{0} {1:F4}{2}", k, rms, Environment.NewLine));
            Thread.Sleep(100);
        }

        bool difference = (invType == 5 || invType == 6) && models.Count > 1;
        Model a = models[0], b = difference ? models[1] : null;
        using (StreamWriter w = new StreamWriter(dat))
        {
            w.WriteLine("Iterations {0} RMS {1:F4}", iterations, rms);
            for (int i = 0; i < a.M.Length; i++)
            {
                double r1 = Math.Pow(10, a.M[i]);
                w.Write("{0} {1} {1} {2:G6}", a.X[i], a.Z[i], r1);
                if (difference)
                {
                    double r2 = Math.Pow(10, b.M[i]);
                    w.Write(" {0:G6} {1:G6} {2:G6}", Math.Log10(r2 / r1), r2, (r2 - r1) / r1 * 100);
                }
                w.WriteLine();
            }
        }
        using (StreamWriter w = new StreamWriter(mod))
            foreach (Model m in models)
                for (int i = 0; i < m.M.Length; i++)
                    w.WriteLine("{0} {1} {2:G6}", m.X[i], m.Z[i], Math.Pow(10, m.M[i]));
    }

    // The points of a full grid, ordered by depth then x.
    static Model Read(string path)
    {
        double[][] rows = File.ReadAllLines(path)
            .Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            .Where(p => p.Length >= 3)
            .Select(p => p.Select(double.Parse).ToArray())
            .OrderBy(p => p[1]).ThenBy(p => p[0]).ToArray();
        double[] data = rows.Select(p => Math.Log10(p[2])).ToArray();
        return new Model
        {
            X = rows.Select(p => p[0]).ToArray(),
            Z = rows.Select(p => p[1]).ToArray(),
            Data = data,
            M = (double[])data.Clone(),
            Width = rows.Count(p => p[1] == rows[0][1])
        };
    }

    static double[] Smooth(double[] m, int width, double weight)
    {
        double[] next = new double[m.Length];
        for (int i = 0; i < m.Length; i++)
        {
            double sum = 0;
            int n = 0;
            foreach (int j in new[] { i % width > 0 ? i - 1 : -1, i % width < width - 1 ? i + 1 : -1, i - width, i + width })
                if (j >= 0 && j < m.Length)
                {
                    sum += m[j];
                    n++;
                }
            next[i] = n == 0 ? m[i] : (1 - weight) * m[i] + weight * sum / n;
        }
        return next;
    }

    // Root mean square of log10 data less log10 model, in percent.
    static double Rms(List<Model> models)
    {
        double sum = 0;
        int n = 0;
        foreach (Model m in models)
            for (int i = 0; i < m.M.Length; i++)
            {
                sum += (m.Data[i] - m.M[i]) * (m.Data[i] - m.M[i]);
                n++;
            }
        return Math.Sqrt(sum / n) * 100;
    }
}
