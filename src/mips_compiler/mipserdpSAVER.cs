/*
 * Writes the editable datapath format as UTF-8 XML. A mipserDP root holds one element per alu, mux
 * or mem shape from the given list, with its integer position, its colour in hex, and its input
 * and output wire names and sizes joined by spaces. After the shapes come one line element per
 * wire in svg_data.lines_list and one text element per label in svg_data.text_list. headers opens
 * the root, and save_mipseDP closes it after all the content helpers have run. mipserREADER reads
 * back the position, colour, points and string attributes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using mips_compiler.shaper;
using System.Linq;

namespace mips_compiler
{
    public class mipserdpSAVER
    {
       public static void save_mipseDP(SaveFileDialog save, List<shaper.shapes> shapes_list)
       {
            // FileMode.Create overwrites an existing file of the same name.
            FileStream file = new FileStream(save.FileName, FileMode.Create);
            XmlTextWriter w = new XmlTextWriter(file, Encoding.UTF8);
            w.WriteStartDocument();
            headers(w);

            // The ID only changes when a shape has a non-null id_layer_name. A shape without one
            // reuses the ID of the last named shape before it, or "title1" if there was none.
            string otherinput_name = "title1";
            int o = 0;
            foreach (shapes shape in shapes_list)
            {
                string shape_type;
                string inputname = "";
                string inputsize = "";
                string outputname = "";
                string outputsize = "";
                // The casts truncate, so 12.7 becomes 12; the reader parses these values with
                // int.Parse.
                int x = (int)shape.translateX;
                int y = (int)shape.translateY;
                // o counts loop passes, so ElementAt(o) is the current shape. Each wire adds a
                // leading space, so wires "a" and "b" give " a b".
                foreach (lines mylines in shapes_list.ElementAt(o).input)
                {
                    inputname += " " + mylines.id_layer_name;
                    inputsize += " " + mylines.line_size;
                }
                
                foreach (lines mylines in shapes_list.ElementAt(o).output)
                {
                    outputname += " " + mylines.id_layer_name;
                    outputsize += " " + mylines.line_size;
                }
              
                if (shape.id_layer_name != null)
                {
                    otherinput_name = shape.id_layer_name;
                }
                // A shape that is not an alu, mux or mem writes nothing, but o still advances.
                if (shape is alu)
                {
                    shape_type = "alu";
                    content_shape(w,x, y,shape_type, otherinput_name, shape.color, inputname, inputsize,outputname,outputsize);

                }
                else if (shape is mux)
                {
                    shape_type = "mux";
                    content_shape(w, x, y, shape_type, otherinput_name, shape.color, inputname, inputsize, outputname, outputsize);

                }
                else if (shape is mem)
                {
                    shape_type = "mem";
                    content_shape(w, x, y, shape_type, otherinput_name, shape.color, inputname, inputsize, outputname, outputsize);
                }
                o++;

            }

            int v = 0;
           
            foreach(lines li in svg_data.lines_list)
            {
                // v is raised before use, so unnamed wires are numbered from line_1, while texts
                // start at text_0.
                v += 1;
                content_line(w,v , li.point_line,li.id_layer_name,li.line_size);
            }

            int s = 0;
            foreach(label label in svg_data.text_list)
            {
                content_text(w, s, label.text_, label.style, label.point_,label.family);
                s += 1;   
            }
            // Closes the mipserDP root that headers opened.
            w.WriteEndElement();
            // The writer buffers its output, so it is flushed before the underlying stream is
            // closed.
            w.Flush();
            file.Close();
            
        }

        /// <summary>
        /// Opens the root element and leaves it open for the content written after it.
        /// </summary>
        static void headers( XmlTextWriter w)
        {
           
        
            w.WriteStartElement("mipserDP");
            w.WriteAttributeString("version", "1.0");
            w.WriteAttributeString("developed_by", "Sam Example");
            
            
        } 
        /// <summary>
        /// font-style and font-size are always written as "Regular" and "20", whatever the label
        /// holds; the position is truncated to whole numbers.
        /// </summary>
        static void content_text( XmlTextWriter w,int count_text, string p,FontStyle fontStyle, PointF pointF,FontFamily fontFamily)
        {
           
            var text_num = "text_" + count_text.ToString();

            w.WriteStartElement("text");
            w.WriteAttributeString("ID", text_num);
            w.WriteAttributeString("translateX", ((int)pointF.X).ToString());
            w.WriteAttributeString("translateY", ((int)pointF.Y).ToString());
            w.WriteAttributeString("font-family",fontFamily.Name);
            w.WriteAttributeString("font-style", "Regular");
            w.WriteAttributeString("font-size", "20");
            w.WriteAttributeString("string", p);
            w.WriteEndElement();

            
        }
        /// <summary>
        /// A null name falls back to "line_" plus the counter.
        /// </summary>
        static void content_line( XmlTextWriter w, int count_line, List<Point> point_list,string name , string size)
        {
            int c = 0;
            var line_num = "";
            if(name == null)
            {
                line_num = "line_" + count_line.ToString();
            }
            else
            {
                line_num = name;
            }
            w.WriteStartElement("line");
            w.WriteAttributeString("id", line_num);
            w.WriteAttributeString("size", size);
            w.WriteAttributeString("fill", "none");
            w.WriteAttributeString("stroke", "#000000");
            string line_point ="";
            foreach(Point p in point_list)
            {
                // Each point is written as "x,y" followed by a space, so (10,20),(30,40) gives
                // "10,20 30,40 ". The reader drops the empty word left by the trailing space.
                line_point += p.X + "," + p.Y + " ";
                c++;
            }
            w.WriteAttributeString("points", line_point);
            

            w.WriteEndElement();

         }
        static void content_shape(XmlTextWriter w, float x, float y,string type, string id,Color color,string input_name,string input_size , string output_name , string output_size)
        {
     
            w.WriteStartElement(type);
            w.WriteAttributeString("ID", id);
            // Callers pass whole numbers, so these print without decimals and int.Parse can read
            // them back.
            w.WriteAttributeString("translateX",x.ToString());
            w.WriteAttributeString("translateY",y.ToString());
            w.WriteAttributeString("color",HexConverter(color));
            w.WriteAttributeString("input_name",input_name);
            w.WriteAttributeString("input_size", input_size);
            w.WriteAttributeString("output_name", output_name);
            w.WriteAttributeString("output_size", output_size);
            w.WriteEndElement();
        }
        static String HexConverter(Color c)
        {
            // Alpha is dropped: opaque red gives "#FF0000", and the reader's
            // ColorTranslator.FromHtml turns it back into an opaque colour.
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }
    }
}
