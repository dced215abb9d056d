/*
 * Keeps an undo log as an XML file named undo.txt in the user's Personal folder, and reverts
 * entries from it one at a time. The constructor resets the file. Each recording method reloads
 * the file, appends one action element tagged with the current undo_step, saves it and adds one to
 * the counter, so entries are numbered from 0 in the order they are written. undo_action reads the
 * file and picks the entry whose step equals the entry count minus one. It restores the svg_data
 * lists from that entry's attributes, deletes the entry, lowers the counter, then clicks
 * undo_history.delete_last_item to drop the newest history row.
 */
using mips_compiler.shaper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace mips_compiler
{
    public class undo
    {
        /// <summary>
        /// The log lives at one fixed path, so every instance and every static call reads and
        /// writes the same file.
        /// </summary>
        static string pathToFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "undo.txt");
        /// <summary>
        /// Step number given to the next recorded entry; every recording method writes it and then
        /// adds one, and undo_action subtracts one for each entry it reverts.
        /// </summary>
        private static int undo_step = 0;
        /// <summary>
        /// Set by the constructor only; the recording methods and undo_action each load the file
        /// into their own local document instead of using this field.
        /// </summary>
        public static XmlDocument doc = new XmlDocument();

        /// <summary>
        /// Writes the log afresh with its root element alone, so a run starts at step 0.
        /// </summary>
        public undo()
        {
            doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("undo"));
            doc.Save(pathToFile);
            undo_step = 0;
        }


        /// <summary>
        /// Reverts the newest log entry. Example: with entries at steps 0, 1 and 2 the count is 3,
        /// so only the entry whose undo_step is "2" matches. It is undone and removed, and
        /// undo_step drops from 3 to 2, so the next recorded action reuses step 2.
        /// </summary>
        public static void undo_action()
        {
            
            
            // The file is read twice: s feeds the XmlTextReader scans, and the XDocument below is
            // where the matched entry is removed and saved; this local doc hides the static field
            // of the same name.
            string s = System.IO.File.ReadAllText(pathToFile);
            var doc = System.Xml.Linq.XDocument.Load(pathToFile);


            using (XmlTextReader reader = new XmlTextReader(new System.IO.StringReader(s)))
            {
                // A null XmlResolver stops the reader from resolving external resources named in
                // the file.
                reader.XmlResolver = null;
                bool ret = reader.Read();

                //read countr
                int count = 0;
                // A separate reader pass counts the action elements first, because the matching
                // rule needs the total before the main scan reaches any entry.
                using (XmlTextReader reader1 = new XmlTextReader(new System.IO.StringReader(s)))
                {
                    reader1.XmlResolver = null;
                    while (reader1.Read())
                    {
                        if ((reader1.NodeType == XmlNodeType.Element) && (reader1.Name.Equals(("action"))))
                        {
                            count++;
                        }
                    }
                }

                
                //end read

                while(ret)
                {
                   
                    // Non-action nodes just advance the reader; each action element is inspected
                    // and then consumed whole by ReadOuterXml below.
                    if (reader.Name == "action" && reader.IsStartElement())
                    {
                        string id = reader.GetAttribute("ID");
                        string type = reader.GetAttribute("action_type");
                        string step = reader.GetAttribute("undo_step");
                        
                        // Only the entry whose step string equals count - 1 is acted on; the
                        // comparison is textual, so a step written as "2" matches a count of 3.
                        if (type.Equals("move") && step.Equals((count-1).ToString()))
                        {
                            
                            string type_shape = reader.GetAttribute("shape_type");
                            if (type_shape.Equals("shape") || type_shape.Equals("text"))//its a shape
                            {
                                int selected = int.Parse(reader.GetAttribute("selected"));
                                string old_position =  reader.GetAttribute("old_position");
                                char[] delimiterChars1 = { ',' };
                                // Positions are stored as "X,Y" followed by a space. For example,
                                // "120,45 " splits into "120" and "45 ", and int.Parse accepts the
                                // trailing blank, giving Point(120, 45).
                                string[] words1 = old_position.Split(delimiterChars1);
                                Point old_point = new Point(int.Parse(words1[0]), int.Parse(words1[1]));
                                string new_position = reader.GetAttribute("new_position");
                                char[] delimiterChars2 = { ',' };
                                string[] words2 = new_position.Split(delimiterChars2);
                                Point new_point = new Point(int.Parse(words2[0]), int.Parse(words2[1]));
                                
                                Svg.ISvgRenderer renderer = null;
                                if (type_shape.Equals("shape"))
                                {
                                    // Shapes are found by the index stored in selected;
                                    // shapes_list and alu_path must hold the same shape at that
                                    // index.
                                    svg_data.shapes_list.ElementAt(selected).translateX = old_point.X;
                                    svg_data.shapes_list.ElementAt(selected).translateY = old_point.Y;
                                    System.Drawing.Drawing2D.Matrix mtrx;
                                    mtrx = new System.Drawing.Drawing2D.Matrix();
                                    // The path sits at the new position, so it is shifted by old
                                    // minus new: a move from (10,20) to (40,60) translates by
                                    // (-30,-40).
                                    mtrx.Translate(old_point.X - new_point.X, old_point.Y - new_point.Y);
                                    svg_data.alu_path[selected].Path(renderer).Transform(mtrx);
                                    // rf_temp takes the moved path's bounds before svg_data.b is
                                    // clicked.
                                    svg_data.rf_temp = svg_data.alu_path[selected].Path(renderer).GetBounds();
                                    svg_data.b.PerformClick();

                                    // The entry is removed from the XDocument, not from the text
                                    // being read, so the scan still walks the original content;
                                    // undo_step is lowered to match the shorter log before saving.
                                    doc.Descendants("action").First(c => (c.Attribute("undo_step").Value == (count-1).ToString())).Remove();
                                    undo_step--;
                                    doc.Save(pathToFile);
                                }
                                else if (type_shape.Equals("text"))
                                {
                                    // Text keeps its position as a PointF in text_list and its
                                    // outline in text_path_list, and both are updated at the same
                                    // index.
                                    svg_data.text_list.ElementAt(selected).point_ = new PointF(old_point.X, old_point.Y);
                                    System.Drawing.Drawing2D.Matrix mtrx;
                                    mtrx = new System.Drawing.Drawing2D.Matrix();
                                    mtrx.Translate(old_point.X - new_point.X, old_point.Y - new_point.Y);
                                    svg_data.text_path_list[selected].Transform(mtrx);
                                    svg_data.rf_temp = svg_data.text_path_list[selected].GetBounds();
                                    svg_data.b.PerformClick();

                                    //delete node
                                    doc.Descendants("action").First(c => (c.Attribute("undo_step").Value == (count-1).ToString())).Remove();
                                    undo_step--;
                                    doc.Save(pathToFile);
                                }


                            }
                            // A line is removed and rebuilt from old_points, with its name and
                            // size, then put back at its former index, which older entries keep.
                            if (type_shape.Equals("line"))
                            {
                                // Line move entries store the index under id, not under selected.
                                int selected = int.Parse(reader.GetAttribute("id"));
                                lines old_line = svg_data.lines_list[selected];
                                svg_data.lines_list.RemoveAt(selected);
                                List<Point> new_line_list = new List<Point>();
                                string old_points = reader.GetAttribute("old_points");
                                char[] delimiterChars = { ' ' };
                                // old_points ends with a space, so Split leaves a final empty
                                // word. For example, "1,2 3,4 " gives "1,2", "3,4" and "". Parsing
                                // the empty word throws and the catch skips it, leaving two
                                // points.
                                string[] words = old_points.Split(delimiterChars);
                                char[] delimiterChars1 = { ',' };
                                foreach (string word in words)
                                {
                                    try
                                    {
                                        string[] words1 = word.Split(delimiterChars1);
                                        Point point = new Point(int.Parse(words1[0]), int.Parse(words1[1]));
                                        new_line_list.Add(point);
                                    }
                                    catch
                                    {

                                    }
                                }
                                
                                lines new_line = new lines();
                                new_line.id_layer_name = old_line.id_layer_name;
                                new_line.line_size = old_line.line_size;
                                // point_line and pointarray are assigned the same list object, so
                                // a later change made through either field shows in both.
                                new_line.point_line = new_line_list;
                                new_line.pointarray = new_line_list;
                                new_line.path_line = new System.Drawing.Drawing2D.GraphicsPath();
                                new_line.path_line.AddLines(new_line.pointarray.ToArray());
                                svg_data.lines_list.Insert(selected, new_line);
                                // draw_arrow is called on the rebuilt line once it is back in the
                                // list, and its path bounds go into rf_temp before the click.
                                svg_data.lines_list.ElementAt(selected).draw_arrow();
                                svg_data.rf_temp = svg_data.lines_list.ElementAt(selected).path_line.GetBounds();
                                svg_data.b.PerformClick();

                                doc.Descendants("action").First(c => (c.Attribute("undo_step").Value == (count-1).ToString())).Remove();
                                undo_step--;
                                doc.Save(pathToFile);
                            }

                        }
                        else if (type.Equals("add") && step.Equals((count-1).ToString()))
                        {
                            string type_shape = reader.GetAttribute("shape_type");
                            int selected = int.Parse(reader.GetAttribute("id"));
                            // For an undone add, rf_temp is reset to an empty rectangle before
                            // svg_data.b is clicked.
                            svg_data.rf_temp = default(System.Drawing.Rectangle);
                            if (type_shape.Equals("text"))
                            {
                                // Removing at id relies on the entry's id still being the item's
                                // index; text_path_list and text_list lose the same index so they
                                // stay aligned.
                                svg_data.text_path_list.RemoveAt(selected);
                                svg_data.text_list.RemoveAt(selected);
                            }
                            else if (type_shape.Equals("line"))
                            {
                                svg_data.lines_list.RemoveAt(selected);
                                // line_counter drops along with the removed line.
                                svg_data.line_counter--;
                            }
                            else
                            {
                                // Any other shape_type, such as alu, mux or mem, is treated as a
                                // shape and removed from both shapes_list and alu_path.
                                svg_data.shapes_list.RemoveAt(selected);
                                svg_data.alu_path.RemoveAt(selected);
                            }
                            svg_data.b.PerformClick();

                            doc.Descendants("action").First(c => (c.Attribute("undo_step").Value == (count-1).ToString())).Remove();
                            undo_step--;
                            doc.Save(pathToFile);
                        }

                        // svg_data.b is clicked after every action element, whether or not that
                        // element matched.
                        svg_data.b.PerformClick();

                        // ReadOuterXml returns the element's markup and leaves the reader past
                        // that element; the markup is echoed to the console, and an empty result
                        // ends the loop.
                        string output = reader.ReadOuterXml();
                        Console.WriteLine(output);
                        ret = output != string.Empty;
                    }
                    else
                    {
                        ret = reader.Read();
                    }
                    
                }
                    
            }
            
            
            // The newest history row is removed after every call, even when no entry matched.
            undo_history.delete_last_item.PerformClick();
        }

        
        /// <summary>
        /// Records an add entry only for alu, mux and mem shapes, using the shape's translate
        /// values cast to int and its color; count_shape becomes the entry id, which undo_action
        /// later uses as the list index.
        /// </summary>
        public static void add_shape(shapes shape,int count_shape)
        {
            String type = "";
            int x;
            int y;


            x = (int)shape.translateX;
            y = (int)shape.translateY;

            
            if (shape is mips_compiler.shaper.alu)
            {
                type = "alu";
                content_shape(x, y, type, undo_step, shape.color, count_shape);

            }
            else if (shape is mips_compiler.shaper.mux)
            {
                type = "mux";
                content_shape(x, y, type, undo_step, shape.color, count_shape);
            }
            else if (shape is mips_compiler.shaper.mem)
            {
                type = "mem";
                content_shape(x, y, type, undo_step, shape.color, count_shape);
            }
            else
            {
                return;
            }
            // The entry was written with the value before this increment, so the first entry gets
            // step 0; a shape with no entry leaves the step as it is.
            undo_step++;
        }

        /// <summary>
        /// Appends one add entry for a shape. The undo_step parameter hides the static field and
        /// carries the caller's current value. The file is loaded, extended and saved within this
        /// call, so entries accumulate in call order.
        /// </summary>
        private static void content_shape(float x, float y, string type, int undo_step, Color color, int count_shape)
        {
            
            XmlDocument doc = new XmlDocument();
            // No external resources are resolved while the file is loaded.
            doc.XmlResolver = null;
            doc.Load(pathToFile);
            XmlNode docEl = doc.DocumentElement;

            XmlElement ms1 = doc.CreateElement("action");
            ms1.SetAttribute("shape_type", type);
            ms1.SetAttribute("action_type", "add");
            ms1.SetAttribute("undo_step", undo_step.ToString());
            ms1.SetAttribute("translateX", x.ToString());
            ms1.SetAttribute("translateY", y.ToString());
            ms1.SetAttribute("id", count_shape.ToString());
            // Color is stored as #RRGGBB, and any alpha value is not recorded.
            ms1.SetAttribute("color", HexConverter(color));

            docEl.AppendChild(ms1);

            doc.Save(pathToFile);
        }


        /// <summary>
        /// Formats each channel as two uppercase hex digits; for example, R 255, G 128, B 0 gives
        /// "#FF8000".
        /// </summary>
        private static string HexConverter(Color c)
        {
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }

        /// <summary>
        /// Records an add entry for a line with count_line as its id, then advances the step.
        /// </summary>
        public static void add_line(lines l, int count_line)
        {
            content_line(count_line, l.point_line, undo_step);
            undo_step++;
        }

        private static void content_line(int count_line, List<Point> point_list, int undo_step)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(pathToFile);
            XmlNode docEl = doc.DocumentElement;

            XmlElement ms1 = doc.CreateElement("action");
            ms1.SetAttribute("shape_type", "line");
            ms1.SetAttribute("action_type", "add");
            ms1.SetAttribute("undo_step", undo_step.ToString());
            ms1.SetAttribute("id", count_line.ToString());
            ms1.SetAttribute("fill", "none");
            ms1.SetAttribute("stroke", "#000000");
            String s = "";
            int i = 0;
            foreach (Point p in point_list)
            {
                // Each point adds "X,Y " to the string, so points (0,0) and (5,7) give "0,0 5,7 "
                // with a trailing space.
                s += p.X + "," + p.Y + " ";
                i++;
            }
            // An undone add reads only shape_type and id, not these points.
            ms1.SetAttribute("points", s);

            docEl.AppendChild(ms1);
            doc.Save(pathToFile);
        }

        /// <summary>
        /// Records an add entry for a label from its text, style, position and family, then
        /// advances the step.
        /// </summary>
        public static void add_text(label l, int count_text)
        {
            content_text(count_text, l.text_, l.style, l.point_, l.family, undo_step);
            undo_step++;
        }

        private static void content_text(int count_text,string p, FontStyle fontStyle, PointF pointF, FontFamily fontFamily, int undo_step)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(pathToFile);
            XmlNode docEl = doc.DocumentElement;

            XmlElement ms1 = doc.CreateElement("action");
            ms1.SetAttribute("shape_type", "text");
            ms1.SetAttribute("action_type", "add");
            ms1.SetAttribute("undo_step", undo_step.ToString());
            ms1.SetAttribute("id", count_text.ToString());
            ms1.SetAttribute("translateX", pointF.X.ToString());
            ms1.SetAttribute("translateY", pointF.Y.ToString());
            ms1.SetAttribute("font-family", fontFamily.Name);
            // Font style and size are written as the fixed values Regular and 20.
            ms1.SetAttribute("font-style", "Regular");
            ms1.SetAttribute("font-size", "20");
            ms1.SetAttribute("string", p);

            docEl.AppendChild(ms1);
            doc.Save(pathToFile);
        }

        /// <summary>
        /// Records a move of a shape or text, with type stored as shape_type; undo_action reverts
        /// the move only when that value is "shape" or "text". The index goes in selected, and both
        /// positions are written in the "X,Y " form that undo_action parses.
        /// </summary>
        public static void move_shape_text(Point old_position, Point new_position, int selected, string type)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(pathToFile);
            XmlNode docEl = doc.DocumentElement;

            XmlElement ms1 = doc.CreateElement("action");
            ms1.SetAttribute("shape_type", type);
            ms1.SetAttribute("action_type", "move");
            ms1.SetAttribute("undo_step", undo_step.ToString());
            ms1.SetAttribute("selected", selected.ToString());
            String old_pos = old_position.X+","+old_position.Y + " ";

            ms1.SetAttribute("old_position", old_pos);
            String new_pos = new_position.X + "," + new_position.Y + " ";

            ms1.SetAttribute("new_position", new_pos);
            
            docEl.AppendChild(ms1);
            
            doc.Save(pathToFile);

            undo_step++;
        }

        /// <summary>
        /// Records a line move with the line's index as id and both point lists as space-separated
        /// "X,Y" pairs; undo_action rebuilds the line from old_points alone.
        /// </summary>
        public static void move_line(List<Point> old_line, List<Point> new_line, int selected)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(pathToFile);
            XmlNode docEl = doc.DocumentElement;

            XmlElement ms1 = doc.CreateElement("action");
            ms1.SetAttribute("shape_type", "line");
            ms1.SetAttribute("action_type", "move");
            ms1.SetAttribute("undo_step", undo_step.ToString());
            ms1.SetAttribute("id", selected.ToString());
            ms1.SetAttribute("fill", "none");
            ms1.SetAttribute("stroke", "#000000");
            String s = "";
            int i = 0;
            foreach (Point p in old_line)
            {
                s += p.X + "," + p.Y + " ";
                i++;
            }
            ms1.SetAttribute("old_points", s);
            String s1 = "";
            int j = 0;
            foreach (Point p in new_line)
            {
                s1 += p.X + "," + p.Y + " ";
                j++;
            }
            ms1.SetAttribute("new_points", s1);

            docEl.AppendChild(ms1);
            doc.Save(pathToFile);
            undo_step++;
        }

    }





    
}
