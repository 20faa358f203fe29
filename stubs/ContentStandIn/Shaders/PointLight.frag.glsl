// Lights xTexture with a point light: slots hold xLightPosition, xLightRadius, xLightColor and
// xLightIntensity. The light fades to nothing at the radius; the rest keeps a dim base.
uniform vec4 ps_uniforms_vec4[4];
uniform sampler2D xTextureSampler;
varying vec4 vTexCoord0;
varying vec4 vScreenPos;

void main()
{
    vec4 c = texture2D(xTextureSampler, vTexCoord0.xy);
    float falloff = clamp(1.0 - distance(vScreenPos.xy, ps_uniforms_vec4[0].xy) / ps_uniforms_vec4[1].x, 0.0, 1.0);
    vec3 light = vec3(0.5) + ps_uniforms_vec4[2].rgb * ps_uniforms_vec4[3].x * falloff;
    gl_FragColor = vec4(c.rgb * light, c.a);
}
