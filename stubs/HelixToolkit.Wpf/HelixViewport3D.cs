// Заглушка вместо HelixViewport3D из пакета HelixToolkit.Wpf: простое 3D-окно без управления мышью.
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    /// <summary>
    /// Окно 3D-сцены, содержит заданные в XAML элементы и камеру, в которую видны обе кости
    /// </summary>
    public class HelixViewport3D : Viewport3D
    {
        /// <summary>
        /// Ставит камеру над сценой: ось Z направлена вверх, кости лежат на оси X
        /// </summary>
        public HelixViewport3D()
        {
            Camera = new PerspectiveCamera(new Point3D(0, -10, 6), new Vector3D(0, 10, -5), new Vector3D(0, 0, 1), 45);
        }
    }
}
