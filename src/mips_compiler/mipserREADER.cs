/*
 * Loads a saved datapath file back into the shared svg_data collections. The whole file is read as
 * text and walked node by node with an XmlTextReader. The alu, mem and mux elements are redrawn
 * through the static svg_data draw calls at their integer translate positions. Text elements are
 * redrawn from position and string, and line elements are rebuilt as wires whose end marker is
 * added. Unknown nodes and the mipserDP root are stepped over one node at a time. The attribute
 * names match what mipserdpSAVER writes.
 */
using mips_compiler.shaper;
using System;
using System.IO;
using System.Xml;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace mips_compiler
{
    class mipserREADER
    {
        svg_data svg_dataa;
          
        public void read(String filename)
        {
            
            string test = File.ReadAllText(filename);
            using (XmlTextReader r = new XmlTextReader(new StringReader(test)))
            {
                // With no resolver, external entities and DTDs the file names are not fetched.
                r.XmlResolver = null;
                bool  success = r.Read();
                if (success)
                {
                    // Only the shape list and the alu paths are cleared before loading; lines_list
                    // and text_list keep any wires and texts already present, and loaded ones are
                    // appended.
                    svg_data.shapes_list.Clear();
                    svg_data.alu_path.Clear();
                }
                while (success)
                {
                     
                    if (r.Name == "alu" && r.IsStartElement())
                    {
                        var id = r.GetAttribute("ID");
                        // int.Parse throws when the attribute is missing or not an integer, and
                        // the exception leaves read after the shape list has already been cleared.
                        int x = int.Parse(r.GetAttribute("translateX"));
                        int y = int.Parse(r.GetAttribute("translateY"));
                        // The colour goes into the static super_draw.super_color first; the draw
                        // call itself is given only the position.
                        super_draw.super_color = ColorTranslator.FromHtml(r.GetAttribute("color"));
                       
                        svg_data.drawAlu_static(new Point(x, y));
                        // ReadOuterXml moves the reader past the whole element onto the next node,
                        // so the loop must not also call Read, or that next node would be skipped.
                        // On a start element it returns non-empty markup, so success stays true.
                        var read_string = r.ReadOuterXml();
                        Console.WriteLine(read_string);
                        success = (read_string != String.Empty);
                       
                    }
                    else if (r.Name == "mem" && r.IsStartElement())
                    {
                        var id = r.GetAttribute("ID");
                        int x = int.Parse(r.GetAttribute("translateX"));
                        int y = int.Parse(r.GetAttribute("translateY"));
                        
                        super_draw.super_color = ColorTranslator.FromHtml(r.GetAttribute("color"));
                        svg_data.drawMem_static(new Point(x, y));
                        var read_string = r.ReadOuterXml();
                        Console.WriteLine(read_string);
                        success = (read_string != String.Empty);
                       
                    }
                    else if (r.Name == "mux" && r.IsStartElement())
                    {
                        var id = r.GetAttribute("ID");
                        int x = int.Parse(r.GetAttribute("translateX"));
                        int y = int.Parse(r.GetAttribute("translateY"));
                        super_draw.super_color = ColorTranslator.FromHtml(r.GetAttribute("color"));
                        svg_data.drawMux_static(new Point(x, y));
                        var read_string = r.ReadOuterXml();
                        Console.WriteLine(read_string);
                        success = (read_string != String.Empty);
                   
                    }
                    else if (r.Name == "text" && r.IsStartElement())
                    {
                        var id = r.GetAttribute("ID");
                        int x = int.Parse(r.GetAttribute("translateX"));
                        int y = int.Parse(r.GetAttribute("translateY"));
                       
                       
                        label la = new label();
                        // Only the position and the string attribute reach drawText_static; the
                        // font attributes the saver writes are not read back.
                        la.text_ = r.GetAttribute("string");
                        Point p = new Point(x, y);
                        la.style = FontStyle.Regular;
                        la.family = new FontFamily("Arial");
                        svg_data.drawText_static(p, la.text_);
                        var read_string = r.ReadOuterXml();
                        Console.WriteLine(read_string);
                        success = (read_string != String.Empty);
                      
                    }
                    else if (r.Name == "line" && r.IsStartElement())
                    {
                        // Wires use a lowercase "id" attribute, while shapes use "ID".
                        string id = r.GetAttribute("id");
                       
                        List<Point> list = new List<Point>();
                        string points = r.GetAttribute("points");
                        char[] spliter = new char[] { ' ' };
                        string[] words = points.Split(spliter);
                        char[]  pointspliter = new char[] { ',' };
                        // A word that is empty or lacks a comma throws inside the try and is
                        // dropped. For example, "10,20 30,40 " splits into "10,20", "30,40" and
                        // "", which gives two points.
                        foreach (var s in words)
                        {
                            try
                            {
                                string[] twoints = s.Split(pointspliter);
                                Point ss = new Point(int.Parse(twoints[0]), int.Parse(twoints[1]));
                                list.Add(ss);
                            }
                            catch
                            {
                               

                            }

                        }
                        lines li = new lines();
                        // point_line and pointarray refer to the same list object.
                        li.point_line = list;
                        li.pointarray = list;
                        li.path_line = new GraphicsPath();
                        li.path_line.AddLines(li.pointarray.ToArray());
                      

                        svg_data.lines_list.Add(li);
                        // draw_arrow needs at least two points and throws otherwise.
                        li.draw_arrow();
                        var read_string = r.ReadOuterXml();
                        Console.WriteLine(read_string);
                        success = (read_string != String.Empty);
                    }
                    else if (r.Name == "mipserDP" && r.IsStartElement())
                    {
                        // Steps into the root element so that its children are visited next.
                        success = r.Read();
                    }
                    else
                    {
                        success = r.Read();
                    }
                }
            }
        }
    }
}
