/*
 * Plots the graph of a typed expression in x on the canvas cont. Every redraw goes through
 * ErstelleKOSystem, which clears the canvas and draws the background, the axes and, when showGitt
 * is set, the grid and labels. Calculate then samples x from -20 to 20 in steps of quali,
 * evaluates each sample with ExpressionParser.Calc and adds one dot per point through MaleEllipse.
 * A value v maps to v * cmFactor * zoom pixels from the canvas centre, with y measured upward from
 * the bottom. The event handlers only change zoom, quali or showGitt and then replot, so dots must
 * always be drawn after the canvas is cleared.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;


namespace GraphViewer
{
    public partial class Window1 : Window
    {
        /// <summary>
        /// Pixels per unit at zoom 1; with zoom 1.5 a unit spans 56.7 pixels.
        /// </summary>
        private const double cmFactor = 37.8;

        private string strFunktion;

        /// <summary>
        /// True while Window_Loaded sets the first quality choice, so cbQuali_SelectionChanged
        /// ignores that change.
        /// </summary>
        bool load;

        /// <summary>
        /// Distance between sampled x values; set from cbQuali.
        /// </summary>
        double quali = 0.01;

        /// <summary>
        /// Scale multiplier where 1 means 100 %; set by sldzoom and by mouse clicks on the canvas.
        /// </summary>
        double zoom = 1;

        /// <summary>
        /// Whether ErstelleKOSystem draws grid lines and axis labels; follows cbGitter.
        /// </summary>
        bool showGitt = true;

        /// <summary>
        /// Window1
        /// </summary>
        public Window1()
        {
            InitializeComponent();
            this.Title = "Graph Viewer 2.00 by Jalvazo Renmerix";
        }

        /// <summary>
        /// ErstelleKOSystem
        /// </summary>
        private void ErstelleKOSystem()
        {
            // Clearing also removes the previous dots, so anything that should show a graph must
            // plot after this call.
            cont.Children.Clear();

            // A white rectangle the size of the canvas gives it an opaque background, also in the
            // printed copy.
            Rectangle White = new Rectangle();
            // All coordinates here come from ActualWidth and ActualHeight, the laid-out size,
            // which is why this runs from Loaded and SizeChanged rather than from the constructor.
            White.Height = cont.ActualHeight;
            White.Width = cont.ActualWidth;
            White.Fill = Brushes.White;
            White.StrokeThickness = 0;
            cont.Children.Add(White);


            Line Chorizontal = new Line();
            Chorizontal.StrokeThickness = 2;
            Chorizontal.Stroke = System.Windows.Media.Brushes.Black;
            Chorizontal.X1 = 0;
            Chorizontal.Y1 = cont.ActualHeight / 2;
            Chorizontal.X2 = cont.ActualWidth;
            Chorizontal.Y2 = cont.ActualHeight / 2;
            cont.Children.Add(Chorizontal);

            Line Cvertical = new Line();
            Cvertical.StrokeThickness = 2;
            Cvertical.Stroke = System.Windows.Media.Brushes.Black;
            Cvertical.X1 = cont.ActualWidth / 2;
            Cvertical.Y1 = cont.ActualHeight;
            Cvertical.X2 = cont.ActualWidth / 2;
            Cvertical.Y2 = 0;
            cont.Children.Add(Cvertical);

            if (showGitt == true)
            {
                // 57 vertical lines, one per unit from -28 to 28, are added without a width check;
                // at zoom 1 they reach 28 * 37.8 = 1058.4 pixels on each side of the centre.
                for (int i = -28; i <= 28; i++)
                {
                    Line linefirstx = new Line();
                    linefirstx.StrokeThickness = 1;
                    linefirstx.Stroke = System.Windows.Media.Brushes.Black;
                    linefirstx.X1 = (i * cmFactor * zoom) + (cont.ActualWidth / 2);
                    linefirstx.Y1 = cont.ActualHeight;
                    linefirstx.X2 = (i * cmFactor * zoom) + (cont.ActualWidth / 2);
                    linefirstx.Y2 = 0;
                    cont.Children.Add(linefirstx);
                }

                for (int i = -28; i <= 28; i++)
                {
                    // Horizontal lines whose offset falls outside the canvas height are skipped;
                    // the empty branch is that skip.
                    if (((i * cmFactor * zoom) + cont.ActualHeight / 2) < 0 || (i * cmFactor * zoom) + cont.ActualHeight / 2 > cont.ActualHeight)
                    {
              
                    }
                    else
                    {
                        Line linefirsty = new Line();
                        linefirsty.StrokeThickness = 1;
                        linefirsty.Stroke = System.Windows.Media.Brushes.Black;
                        linefirsty.X1 = 0;
                        linefirsty.Y1 = (i * cmFactor * zoom) + (cont.ActualHeight / 2);
                        linefirsty.X2 = cont.ActualWidth;
                        linefirsty.Y2 = (i * cmFactor * zoom) + (cont.ActualHeight / 2);
                        cont.Children.Add(linefirsty);
                    }
                }

                // Y labels go at -20, -15 and so on up to 20, with zero skipped because the axes
                // meet there, which leaves eight; the -10 centres each 20 by 20 box on its grid
                // line.
                for (int i = -20; i < 21; i+=5)
                {
                    if (i == 0)
                    {
                    }
                    else if (cont.ActualHeight / 2 + (i * cmFactor * zoom) - 10 < 0 || cont.ActualHeight / 2 + (i * cmFactor * zoom) - 10 > cont.ActualHeight)
                    {
                    }
                    else
                    {
                        Label Ylabel = new Label();
                        Ylabel.FontSize = 15;
                        Ylabel.Content = i.ToString();
                        Ylabel.Background = Brushes.White;

                        // The label itself is never added to the canvas; a VisualBrush paints its
                        // rendering into the rectangle, and the rectangle is what gets placed.
                        VisualBrush vbrush = new VisualBrush();
                        vbrush.Visual = Ylabel;

                        Rectangle rect = new Rectangle();
                        rect.Height = 20;
                        rect.Width = 20;
                        rect.Stroke = System.Windows.Media.Brushes.Black;
                        rect.StrokeThickness = 1;
                        rect.Fill = vbrush;
                        rect.SetValue(Canvas.LeftProperty, cont.ActualWidth / 2 + 5);
                        // Canvas.Bottom grows upward, so the label for i sits i units above the
                        // centre, matching the y mapping in MaleEllipse.
                        rect.SetValue(Canvas.BottomProperty, cont.ActualHeight / 2 + (i * cmFactor * zoom) - 10);
                        cont.Children.Add(rect);
                    }
                }

                // X labels use the same steps but have no range check.
                for (int i = -20; i < 21; i+=5)
                {
                    if (i == 0)
                    {
                    }
                    else
                    {
                        Label Xlabel = new Label();
                        Xlabel.FontSize = 15;
                        // Boxes are placed by Canvas.Right, which grows leftward, so the box for i
                        // lies i units left of the centre and shows -i; at zoom 1, i = 5 puts it
                        // 189 pixels left, labelled -5.
                        Xlabel.Content = (i * -1).ToString();
     
                        Xlabel.Background = Brushes.White;

                        VisualBrush vbrush = new VisualBrush();
                        vbrush.Visual = Xlabel;

                        Rectangle rect = new Rectangle();
                        rect.Height = 20;
                        rect.Width = 20;
                        rect.Stroke = System.Windows.Media.Brushes.Black;
                        rect.StrokeThickness = 1;
                        rect.Fill = vbrush;
                        
                        // Each box spans from 5 to 25 pixels below the horizontal axis.
                        rect.SetValue(Canvas.BottomProperty, cont.ActualHeight / 2 - 25);
                        rect.SetValue(Canvas.RightProperty, cont.ActualWidth / 2 + (i * cmFactor * zoom) - 10);
                        cont.Children.Add(rect);
                    }
                }
            }
        }

        /// <summary>
        /// Window_Loaded
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
 
            ErstelleKOSystem();
            groupBox1.Header = "Zoom (" + (zoom * 100) + " %)";

            cbQuali.Items.Add("Normal");
            cbQuali.Items.Add("Höher");
            cbQuali.Items.Add("Am höchsten");
            // Setting SelectedIndex raises cbQuali_SelectionChanged; with load true that call is
            // ignored, so startup does not reach btnStart_Click and show the empty-input prompt.
            load = true;
            cbQuali.SelectedIndex = 0;
            load = false;

            // The grid checkbox starts checked to match the default of showGitt.
            cbGitter.IsChecked = true;

            tbFormel.Focus();
        }
        /// <summary>
        /// Window_SizeChanged
        /// </summary>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A resize changes the centre and extent used by every coordinate, so the axes are
            // redrawn and the graph is plotted again.
            ErstelleKOSystem();
            Calculate();
        }

        /// <summary>
        /// btnStart_Click
        /// </summary>
        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            strFunktion = tbFormel.Text;
            // An empty box only shows a prompt, and the canvas keeps what it showed before.
            if (strFunktion == "")
            {
                MessageBox.Show("Bitte geben Sie eine Funktion ein.", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                Calculate();
            }
        }

        /// <summary>
        /// Calculate
        /// </summary>
        private void Calculate()
        {
           
                ErstelleKOSystem();
                // With no text, only the background, axes and grid remain.
                if (tbFormel.Text == "")
                    return;

                // A text that fails to compile returns 0 for its first sample and throws on the
                // next, because ExpressionParser keeps the text but not a method; this catch, like
                // any other evaluation error, shows a message and clears the box while the dots
                // drawn so far stay.
                try
                {
                    // At quali 0.01 this takes about 4,000 samples and at 0.00125 about 32,000,
                    // each adding its own Ellipse; i accumulates rounding, so the last sample may
                    // not land exactly on 20.
                    for (double i = -20; i <= 20; i += quali)
                    {
                        double y = ExpressionParser.Calc(tbFormel.Text, i);
                        MaleEllipse(i, y);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Eingabefehler.", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    tbFormel.Text = "";
                }
        }
        /// <summary>
        /// MaleEllipse
        /// </summary>
        private void MaleEllipse(double X, double Y)
        {  
            // Points that would fall below the bottom edge, or at or past the top, are dropped,
            // and infinities fail these bounds as well; NaN fails every comparison, so it needs
            // its own test. X is not checked here.
            if (Y * cmFactor * zoom + cont.ActualHeight / 2 >= cont.ActualHeight || Y * cmFactor * zoom + cont.ActualHeight / 2 < 0 || Double.IsNaN(Y))
            {
            }
            else
            {
                Ellipse ell = new Ellipse();
                ell.Width = 2;
                ell.Height = 2;
                ell.Fill = System.Windows.Media.Brushes.Black;
                try
                {
                    // The 2 by 2 dot has its lower-left corner at the mapped point; at zoom 1, x =
                    // 1 and y = 2 put it 37.8 pixels right of the centre and 75.6 pixels above it.
                    ell.SetValue(Canvas.BottomProperty, Y * cmFactor * zoom + cont.ActualHeight / 2);
                    ell.SetValue(Canvas.LeftProperty, X * cmFactor * zoom + cont.ActualWidth / 2);
                    cont.Children.Add(ell);
                }
                catch
                {
                    // If placing the dot throws, the formula box is cleared but no message is
                    // shown.
                    tbFormel.Text = "";
                }
            }
        }

        /// <summary>
        /// Hyperlink_Click_1
        /// </summary>
        private void Hyperlink_Click_1(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Graph Viewer 2.00\n\nVersion 2.00\n\nRalteFen\n\nCopyright © 2009 by Jalvazo Renmerix\nAlle Rechte vorbehalten.", @"Über Graph Viewer 2.00", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// cbQuali_SelectionChanged
        /// </summary>
        private void cbQuali_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (load == false)
            {
                // Each index picks a sampling step, first halving it and then quartering it again,
                // and replots through btnStart_Click, so an empty box still shows the prompt.
                switch (cbQuali.SelectedIndex)
                {      
                    case 0:
                        quali = 0.01;
                        btnStart_Click(sender, e);
                        break;

                    case 1:
                        quali = 0.005;
                        btnStart_Click(sender, e);
                        break;

                    case 2:
                        quali = 0.00125;
                        btnStart_Click(sender, e);
                        break;
                }
            }
        }

        /// <summary>
        /// btnPrint_Click
        /// </summary>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // A caption with the formula is placed on the canvas only for the print, so it appears
            // in the printed copy.
            Label captionLabel = new Label();
            captionLabel.FontSize = 15;
            captionLabel.Content = "Graph von: " + tbFormel.Text;
            captionLabel.Background = Brushes.White;

            VisualBrush vbrush = new VisualBrush();
            vbrush.Visual = captionLabel;

            Rectangle rect = new Rectangle();
            rect.Height = 20;
            // The width allows 10 pixels per character; "Graph von: x*x" has 14 characters and
            // gets 140.
            rect.Width = captionLabel.Content.ToString().Length * 10;
            rect.Stroke = System.Windows.Media.Brushes.Black;
            rect.StrokeThickness = 1;
            rect.Fill = vbrush;
            rect.SetValue(Canvas.LeftProperty, 25.0d);
            rect.SetValue(Canvas.BottomProperty, 5.0D);
            cont.Children.Add(rect);


            PrintDialog dlg = new PrintDialog();
            if (dlg.ShowDialog() == true)
            {
                // The whole canvas is printed as one visual, with its background, grid, dots and
                // caption.
                dlg.PrintVisual(cont, "GraphViewer");
            }
            // The caption is removed whether the dialog prints or is cancelled.
            cont.Children.Remove(rect);
        }
        /// <summary>
        /// sldzoom_ValueChanged
        /// </summary>
        private void sldzoom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider value is a percentage, so 150 gives zoom 1.5; the header rounds that
            // value to one decimal.
            zoom = sldzoom.Value/100;
            groupBox1.Header = "Zoom (" + (Math.Round((decimal)sldzoom.Value,1)) + "%)";
            // With an empty box nothing is redrawn, so the grid keeps its old spacing until a
            // formula is entered.
            if(tbFormel.Text != "")
                Calculate();
        }

        private void cont_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks change zoom directly without moving sldzoom or updating its header, so the
            // next slider change replaces the clicked zoom with the slider value.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Each click adds 0.1. Repeated double additions drift, so the 2.01 and 0.25
                // limits allow for rounding. A step past a limit is undone, so zoom stays the
                // one drawn.
                if (zoom < 2)
                {
                    zoom = zoom + 0.1;
                    if(zoom > 2.01)
                    {
                        zoom = zoom - 0.1;
                        return;
                    }
                    Calculate();
                }
            }
            else if (e.RightButton == MouseButtonState.Pressed)
            {
                if (zoom > 0.25)
                {
                    zoom = zoom - 0.1;
                    if(zoom < 0.25)
                    {
                        zoom = zoom + 0.1;
                        return;
                    }
                    Calculate();
                }
            }
            
        }

        private void cbGitter_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool; only true turns the grid on, and false or null turn it
            // off.
            if(cbGitter.IsChecked == true)
                showGitt = true;
            else
                showGitt = false;

            // Calculate redraws the axes even when the box is empty, so the grid appears or
            // disappears at once.
            Calculate();
        }

        private void cbGitter_Click(object sender, RoutedEventArgs e)
        {
            // Runs the same grid update as cbGitter_Checked, so a click refreshes the canvas in
            // the same way.
            cbGitter_Checked(sender, e);
        }
    }
}
