// Заглушка вместо SunLight из пакета HelixToolkit.Wpf: один направленный свет.
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace HelixToolkit.Wpf
{
    /// <summary>
    /// Солнечный свет: направленный источник, положение которого задано азимутом и высотой в градусах
    /// </summary>
    public class SunLight : ModelVisual3D
    {
        /// <summary> Свойство азимута </summary>
        public static readonly DependencyProperty AzimuthProperty = DependencyProperty.Register(
            "Azimuth", typeof(double), typeof(SunLight), new PropertyMetadata(130.0, (d, e) => ((SunLight)d).UpdateDirection()));

        /// <summary> Свойство высоты над горизонтом </summary>
        public static readonly DependencyProperty ElevationProperty = DependencyProperty.Register(
            "Elevation", typeof(double), typeof(SunLight), new PropertyMetadata(60.0, (d, e) => ((SunLight)d).UpdateDirection()));

        /// <summary> направленный свет сцены </summary>
        private readonly DirectionalLight light = new DirectionalLight(Colors.White, new Vector3D(0, 0, -1));

        /// <summary> Создает свет и задает его направление </summary>
        public SunLight()
        {
            Content = light;
            UpdateDirection();
        }

        /// <summary> Азимут солнца в градусах, от оси X к оси Y </summary>
        public double Azimuth
        {
            get { return (double)GetValue(AzimuthProperty); }
            set { SetValue(AzimuthProperty, value); }
        }

        /// <summary> Высота солнца над плоскостью XY в градусах </summary>
        public double Elevation
        {
            get { return (double)GetValue(ElevationProperty); }
            set { SetValue(ElevationProperty, value); }
        }

        /// <summary> Направляет свет от солнца к началу координат </summary>
        private void UpdateDirection()
        {
            double azimuth = Azimuth * Math.PI / 180;
            double elevation = Elevation * Math.PI / 180;
            light.Direction = new Vector3D(
                -Math.Cos(elevation) * Math.Cos(azimuth),
                -Math.Cos(elevation) * Math.Sin(azimuth),
                -Math.Sin(elevation));
        }
    }
}
