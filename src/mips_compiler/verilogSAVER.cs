/*
 * Writes the diagram as Verilog-style text to the file chosen in a SaveFileDialog, truncating any
 * existing file. It writes a module header named after the file name without extension, then a
 * wire line for each entry in svg_data.lines_list. Next it writes one instance line per shape, and
 * finally endmodule.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using mips_compiler.shaper;

namespace mips_compiler
{
    class verilogSAVER
    {
        public static void save_verilog(SaveFileDialog save, List<shapes> shapes_list)
        {
            FileStream file = new FileStream(save.FileName, FileMode.Create);
            string path = Path.GetFileNameWithoutExtension(save.FileName);
            StreamWriter fw = new StreamWriter(file);
            fw.WriteLine("module "+path+"();");
            write_wires(fw);
            String title = "title1";
            int i = 0;
            foreach (shapes shape_temp in shapes_list)
            {

                    content_shape(fw, shape_temp);
                i++;
            }
            fw.WriteLine("endmodule");

            

            // Closing the writer first flushes its buffered text into the file.
            fw.Close();
            file.Close();

            
        }
        
        private static void content_shape(StreamWriter fw, shapes shape)
        {
            String line = "";
            String name = shape.id_layer_name;
            String s = shape.GetType().ToString();
            // The instance type is the shape's class name without its namespace, and outputs come
            // before inputs: an alu named alu1 with output w3 and inputs w1 and w2 gives "alu
            // alu1(w3,w1,w2);".
            line = s.Substring(s.LastIndexOf(".") + 1) + " ";
            line = line + name + "(";



            foreach(var w in shape.output)
            {
                line = line + w.id_layer_name + ",";
            }

            foreach (var w in shape.input)
            {
                line = line + w.id_layer_name + ",";
            }
            // Only the final comma is dropped; with no ports the line stays "alu alu1(" and ends
            // as "alu alu1();".
            if (line.EndsWith(","))
                line = line.Remove(line.Length - 1);
            line = line + ");";
            fw.WriteLine(line);

        }

        private static void write_wires(StreamWriter fw)
        {
            String line;
            foreach (lines l in svg_data.lines_list)
            {
                line = "wire ";
                // A line_size of 31 yields "wire [31:0] name;".
                line = line + "["+l.line_size +":0] ";
                line = line + l.id_layer_name + ";";
                fw.WriteLine(line);
            }
                
        }

    }

    }
