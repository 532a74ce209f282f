// Заглушка вместо ModelImporter из пакета HelixToolkit.Wpf: читает только вершины и грани файлов OBJ.
using System;
using System.Globalization;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Threading;

namespace HelixToolkit.Wpf
{
    /// <summary>
    /// Загрузка 3D-модели из файла Wavefront OBJ
    /// </summary>
    public class ModelImporter
    {
        /// <summary>
        /// Читает строки v и f файла в одну сетку с простым материалом
        /// </summary>
        /// <param name="path"> путь к файлу OBJ </param>
        /// <param name="dispatcher"> не используется </param>
        /// <param name="freeze"> заморозить ли полученную модель </param>
        /// <returns> Группа из одной модели с гранями файла </returns>
        public Model3DGroup Load(string path, Dispatcher dispatcher, bool freeze)
        {
            MeshGeometry3D mesh = new MeshGeometry3D();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    continue;
                }
                if (parts[0] == "v")
                {
                    mesh.Positions.Add(new Point3D(ParseNumber(parts[1]), ParseNumber(parts[2]), ParseNumber(parts[3])));
                }
                if (parts[0] == "f")
                {
                    // Многоугольник делится на треугольники веером от первой вершины.
                    int first = VertexIndex(parts[1], mesh.Positions.Count);
                    for (int i = 2; i + 1 < parts.Length; i++)
                    {
                        mesh.TriangleIndices.Add(first);
                        mesh.TriangleIndices.Add(VertexIndex(parts[i], mesh.Positions.Count));
                        mesh.TriangleIndices.Add(VertexIndex(parts[i + 1], mesh.Positions.Count));
                    }
                }
            }
            Model3DGroup group = new Model3DGroup();
            group.Children.Add(new GeometryModel3D(mesh, new DiffuseMaterial(Brushes.Ivory)));
            if (freeze)
            {
                group.Freeze();
            }
            return group;
        }

        /// <summary> Число из файла OBJ, всегда с точкой </summary>
        private static double ParseNumber(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary> Индекс вершины с нуля из записи грани вида v, v/vt или v/vt/vn; отрицательный индекс считается от конца </summary>
        private static int VertexIndex(string entry, int count)
        {
            int index = int.Parse(entry.Split('/')[0], CultureInfo.InvariantCulture);
            return index < 0 ? count + index : index - 1;
        }
    }
}
